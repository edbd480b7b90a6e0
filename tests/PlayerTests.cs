/*
 * Drives the player, camera, absorbing, checkpoints, hazards and level ends through the stub
 * engine: each test builds a level, plays frames with chosen inputs held, and checks positions,
 * velocities, flags and log counts. A frame lasts a fixed 0.02 s, so frame counts stand for time.
 * An input counts as pressed only in a frame where it was not held the frame before, which is why
 * an empty frame sits between two presses of the same input. A scene load asked for during a frame
 * happens at that frame's end, and the new scene's Awake and Start run in the frame after, so a
 * load is followed by at least one more frame. Static state such as GameManager.gm,
 * GameManager.checkedPoint and GroundChecker.groundedVers is set and read directly.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PlayerTests
{
	[Theory]
	[InlineData("Level1", -24, 0)]
	[InlineData("tutorial", -27, 2)]
	[InlineData("Level2", 0, 3)]
	public void LevelStartPlacesThePlayerAndHandsTheSceneToTheManager(string level, float x, float y)
	{
		Scene.Level(level, Scene.Sky);
		GameManager gm = GameManager.gm;
		Assert.Equal(new Vector3(x, y, 0), Scene.Find("Square").transform.position);
		// Vector3 prints with one decimal, so the expected line reads like "set camera to (-24.0,
		// 0.0, 0.0)".
		Assert.Equal(1, Scene.Logged("set camera to " + new Vector3(x, y, 0)));
		Assert.Same(Scene.Find("Circle"), Camera.main.GetComponent<myCameraFollow>().target);
		Assert.Equal(new Color(0, 1, 0), GameManager.TriggerColor);
		Assert.Same(Scene.Find("Sun"), gm.sun);
		Assert.Same(Scene.Find("Clouds"), gm.clouds);
		Assert.Same(Scene.Find("WonText").GetComponent<Text>(), gm.wonText);
		Assert.Same(Scene.Find("NextLevel"), gm.continueTips);

		// Called outside a frame, this load rebuilds the scene at once; the frame after runs the
		// new objects' Awake and Start.
		SceneManager.LoadScene("Level1");
		Scene.Frames(1);
		Assert.Same(gm, GameManager.gm);
		Assert.Equal(2, Engine.objects.FindAll(gameObject => gameObject.name == "GameManager").Count);
		Assert.Null(Engine.objects.FindLast(gameObject => gameObject.name == "GameManager").GetComponent<GameManager>());
		Assert.Equal(new Vector3(x, y, 0), Scene.Find("Square").transform.position);
	}

	[Fact]
	public void BallRollsOnTheGroundAndIsHeldToItsSpeedCap()
	{
		Scene.Level();
		Rigidbody2D body = Scene.Find("Circle").GetComponent<Rigidbody2D>();
		Scene.Frames(10, "Horizontal=1");
		Assert.True(Scene.Find("Circle").transform.position.x > -23.5f);
		Assert.Equal(1, Scene.Logged("LAND"));

		// A speed of 9 is above the cap, and one frame brings it down to exactly 5.
		body.velocity = new Vector2(9, 0);
		Scene.Frames(1);
		Assert.Equal(5, body.velocity.x);
	}

	[Fact]
	public void BallBrakesHarderWhenReversingFastAndIsNotPushedInTheAir()
	{
		Scene.Level();
		Rigidbody2D body = Scene.Find("Circle").GetComponent<Rigidbody2D>();
		body.velocity = new Vector2(4, 0);
		Scene.Frames(1, "Horizontal=-1");
		// Reversing takes the speed from 4 to 2 and then to 1, compared to three decimal places.
		Assert.Equal(2, body.velocity.x, 3);
		Scene.Frames(1, "Horizontal=-1");
		Assert.Equal(1, body.velocity.x, 3);

		body.velocity = Vector3.zero;
		Scene.MoveTo("Circle", new Vector3(-24, 5, 0));
		Scene.Frames(1);
		Scene.Frames(3, "Horizontal=1");
		Assert.Equal(0, body.velocity.x);
	}

	[Fact]
	public void BallJumpsFromTheGround()
	{
		Scene.Level();
		Scene.Frames(1, "Fire1");
		// Physics adds gravity before Update runs, so a jump that sets the vertical speed leaves
		// exactly 20.
		Assert.Equal(20, Scene.Find("Circle").GetComponent<Rigidbody2D>().velocity.y);
	}

	[Fact]
	public void ReleasingFire1CutsTheJumpAndTheNextJumpWaitsForTheCoolDown()
	{
		Scene.Level();
		Rigidbody2D body = Scene.Find("Circle").GetComponent<Rigidbody2D>();
		Scene.Frames(1, "Fire1");
		Scene.Frames(1);
		Assert.Equal(0, body.velocity.y);

		// Twenty frames bring the ball back to the ground; a jump right after landing is refused,
		// and thirty more frames (0.6 s) let it through.
		Scene.Frames(20);
		Assert.True(Scene.Find("Circle").GetComponent<CircleMove>().grounded);
		Scene.Frames(1, "Fire1");
		Assert.Equal(0, body.velocity.y);

		Scene.Frames(30);
		Scene.Frames(1, "Fire1");
		Assert.Equal(20, body.velocity.y);
		// The empty frame makes the next Fire1 a new press; the ball is then in the air, so this
		// press does not set the speed back to 20.
		Scene.Frames(1);
		Scene.Frames(1, "Fire1");
		Assert.True(body.velocity.y < 20);
	}

	[Fact]
	public void HoldingFire3AbsorbsTheBlockAndPressingItAgainDropsIt()
	{
		Scene.Level();
		GameObject circle = Scene.Find("Circle");
		GameObject block = Scene.Find("MovableBlock");
		GameObject cube = Scene.Find("Cube");
		// Forty frames carry the ball near the block at x -20: the radius-1 trigger's box overlaps
		// the block's once the centers are less than 1.5 apart.
		Scene.Frames(40, "Horizontal=1");
		Scene.Frames(10, "Fire3");
		Assert.Equal(0, circle.GetComponent<SpriteRenderer>().color.a);
		Assert.True(Scene.Find("Audio").GetComponent<AudioSource>().enabled);

		// Eighty frames of Fire3 in all (1.6 s) complete the absorb; the empty frame makes the
		// next Fire3 a new press.
		Scene.Frames(70, "Fire3");
		Scene.Frames(1);
		Assert.Equal(1, Scene.Logged("absorbed"));
		Assert.False(block.activeSelf);
		Assert.Same(circle.transform, block.transform.parent);
		Assert.True(cube.activeSelf);
		Assert.Equal(new Color(0, 0, 1), cube.GetComponent<SpriteRenderer>().color);
		Assert.Equal(40, circle.GetComponent<CircleMove>().jumpSpeed);

		Scene.Frames(1, "Fire3");
		Assert.True(block.activeSelf);
		Assert.Null(block.transform.parent);
		Assert.Equal(circle.transform.position.x + 2, block.transform.position.x);
		Assert.False(cube.activeSelf);
		Assert.Equal(20, circle.GetComponent<CircleMove>().jumpSpeed);

		Scene.TakeBlock();
		Assert.Equal(2, Scene.Logged("absorbed"));
	}

	[Fact]
	public void LettingGoOfFire3EarlyStartsTheAbsorbingOver()
	{
		Scene.Level();
		Scene.Frames(40, "Horizontal=1");
		// If progress carried over, 50 plus 50 frames would pass the 80 that succeeded above; an
		// empty absorb shows that letting go resets it.
		Scene.Frames(50, "Fire3");
		Scene.Frames(1);
		Scene.Frames(50, "Fire3");
		Assert.True(Scene.Find("Circle").GetComponent<Absorb>().empty);
	}

	[Theory]
	[InlineData(2)]
	[InlineData(3)]
	public void EachPowerTypeAppliesWhileHeldAndIsTakenBackOnDrop(int powerType)
	{
		Scene.Level();
		GameObject block = Scene.Find("MovableBlock");
		Transform shelf = Program.Place("Shelf", -20, 0).transform;
		block.transform.parent = shelf;
		block.GetComponent<PowerUp>().powerType = powerType;
		block.GetComponent<PowerUp>().material = new PhysicsMaterial2D();
		Scene.Find("Circle").GetComponent<Absorb>().tutorialMode = true;
		Scene.TakeBlock();
		CircleMove move = Scene.Find("Circle").GetComponent<CircleMove>();
		Rigidbody2D body = Scene.Find("Circle").GetComponent<Rigidbody2D>();
		// Power type 2 raises maxForceSpeed from 5 to 10, and type 3 puts the block's material on
		// the ball; both must be undone by the drop.
		Assert.Equal(powerType == 2 ? 10 : 5, move.maxForceSpeed);
		Assert.Equal(powerType == 3 ? block.GetComponent<PowerUp>().material : null, body.sharedMaterial);

		Scene.Frames(1, "Fire3");
		Assert.Equal(5, move.maxForceSpeed);
		Assert.Null(body.sharedMaterial);
		Assert.Same(shelf, block.transform.parent);
	}

	[Fact]
	public void JumpSwitchesToTheSquareWhileHoldingABlockAndBack()
	{
		Scene.Level();
		Scene.TakeBlock();
		GameObject circle = Scene.Find("Circle");
		GameObject square = Scene.Find("Square");
		myCameraFollow follow = Camera.main.GetComponent<myCameraFollow>();
		circle.GetComponent<Rigidbody2D>().velocity = new Vector2(4, 0);
		Scene.Frames(1, "Jump");
		Assert.False(circle.activeSelf);
		Assert.True(square.activeSelf);
		Assert.Equal(circle.transform.position, square.transform.position);
		// The circle's speed of 4 reaches the square as 2, while the switch back passes the
		// square's 3 on unchanged.
		Assert.Equal(2, square.GetComponent<Rigidbody2D>().velocity.x);
		Assert.Same(square, follow.target);

		Scene.Frames(1);
		square.GetComponent<Rigidbody2D>().velocity = new Vector2(3, 0);
		Scene.Frames(1, "Jump");
		Assert.True(circle.activeSelf);
		Assert.False(square.activeSelf);
		Assert.Equal(square.transform.position, circle.transform.position);
		Assert.Equal(3, circle.GetComponent<Rigidbody2D>().velocity.x);
		Assert.Same(circle, follow.target);
	}

	[Fact]
	public void NoSwitchWithAnEmptyAbsorbOrOnceTheLevelIsWon()
	{
		Scene.Level();
		Scene.Frames(1, "Jump");
		Assert.True(Scene.Find("Circle").activeSelf);

		Scene.TakeBlock();
		GameManager.gm.enabled = false;
		GameManager.gm.wonGame = true;
		Scene.Frames(1, "Jump");
		Assert.True(Scene.Find("Circle").activeSelf);
	}

	[Fact]
	public void SquareJumpsAndTipsWithTwoCornersOnTheGround()
	{
		Scene.Level();
		Scene.Find("Circle").SetActive(false);
		GameObject square = Scene.Find("Square");
		square.SetActive(true);
		Rigidbody2D body = square.GetComponent<Rigidbody2D>();
		Scene.Frames(3);
		// Resting on the ground, only bottom corners 0 and 1 overlap its top at y -0.5, which
		// gives 1, 1, 0, 0.
		Assert.Equal(new List<int> { 1, 1, 0, 0 }, GroundChecker.groundedVers);
		Scene.Frames(1, "Fire1");
		// The ground push-out zeroes the falling speed before Update, so the jump from two corners
		// leaves exactly 1.
		Assert.Equal(1, body.velocity.y, 3);
		Scene.Frames(1, "Horizontal=1");
		Assert.Equal(1, body.velocity.x, 3);
	}

	[Fact]
	public void SquareJumpsOnlyWithOneOrTwoCornersDownAndIgnoresAStrayCorner()
	{
		Scene.Level();
		Scene.Find("Circle").SetActive(false);
		GameObject square = Scene.Find("Square");
		square.SetActive(true);
		Scene.Frames(2);
		// A stray checker with index 4 rests on the ground on its own object; lifting the square
		// to y 10 clears all four corners, and the list stays at four zeros.
		Program.Box<GroundChecker>(Program.Place("Stray", -26, -0.5f), 0.2f, 0.2f, true).vertexIdx = 4;
		square.transform.position = new Vector3(-24, 10, 0);
		Scene.Frames(2);
		Assert.Equal(new List<int> { 0, 0, 0, 0 }, GroundChecker.groundedVers);

		Rigidbody2D body = square.GetComponent<Rigidbody2D>();
		// Each case sets the flags by hand; the expected speed is the last one minus a frame of
		// gravity, 9.81 × 0.02 = 0.1962, plus 1 only in the single-corner case.
		foreach ((int[] flags, float jump) in new[] { (new[] { 1, 0, 0, 0 }, 1f), (new[] { 1, 1, 1, 0 }, 0f), (new[] { 0, 0, 0, 0 }, 0f) }) {
			GroundChecker.groundedVers = new List<int>(flags);
			float before = body.velocity.y;
			Scene.Frames(1, "Fire1");
			Assert.Equal(before - 9.81f * Time.deltaTime + jump, body.velocity.y, 3);
			Scene.Frames(1);
		}
	}

	[Fact]
	public void CheckPointIsRecordedOnceAndWRestartsThere()
	{
		Scene.Level();
		GameObject checkPoint = Scene.Find("CheckPoint");
		Scene.MoveTo("Circle", new Vector3(-17, 0, 0));
		Scene.Frames(1);
		// Touching the checkpoint at x -17 records (-15, 2) as the restart point, not the
		// checkpoint's own place.
		Assert.Equal(new Vector3(-15, 2, 0), GameManager.checkedPoint);
		Assert.Equal(GameManager.TriggerColor, checkPoint.GetComponent<SpriteRenderer>().color);

		// The reload asked for in the w frame runs at that frame's end; the next frame wakes the
		// rebuilt scene.
		Scene.Frames(1, "w");
		Scene.Frames(1);
		Assert.Equal(new Vector3(-15, 2, 0), Scene.Find("Square").transform.position);
		Assert.True(checkPoint == null);
	}

	[Fact]
	public void ResetZonesAndPressDownsRestartButNotAfterAWin()
	{
		// The callback adds a reset zone at x -30 and a press-down at x -35 to the placeholder
		// layout.
		Scene.Level("Level1", scene => {
			Program.Box<ResetZone>(Program.Place("ResetZone", -30, 0), 1, 1, true);
			Program.Box<PressDown>(Program.Place("PressDown", -35, 0), 1, 1, true);
		});
		GameObject checkPoint = Scene.Find("CheckPoint");
		Scene.MoveTo("Circle", new Vector3(-17, 0, 0));
		Scene.Frames(1);
		Scene.MoveTo("Circle", new Vector3(-17, 3, 0));
		Scene.Frames(1);
		GameManager.checkedPoint = new Vector3(-40, 5, 0);
		Scene.MoveTo("Circle", new Vector3(-17, 0, 0));
		Scene.Frames(1);
		Assert.Equal(new Vector3(-40, 5, 0), GameManager.checkedPoint);

		foreach (string hazard in new[] { "ResetZone", "PressDown" }) {
			GameObject circle = Scene.Find("Circle");
			Scene.MoveTo("Circle", Scene.Find(hazard).transform.position);
			// Two frames: the hazard's trigger asks for a reload in the first, and the rebuilt
			// scene wakes in the second.
			Scene.Frames(2);
			Assert.True(circle == null);
			Assert.Equal(new Vector3(-40, 5, 0), Scene.Find("Square").transform.position);
		}

		GameManager.gm.wonGame = true;
		GameObject square = Scene.Find("Square");
		Scene.Frames(1, "w");
		Scene.Frames(1);
		Assert.True(square != null);
	}

	[Fact]
	public void ReachingTheEndWinsAndFire2LoadsTheNextLevel()
	{
		Scene.Level();
		Scene.MoveTo("Circle", new Vector3(-13, 0, 0));
		Scene.Frames(1);
		GameManager gm = GameManager.gm;
		Assert.True(gm.wonGame);
		Assert.True(gm.wonText.enabled);
		Assert.True(gm.restartTips.activeSelf);
		Assert.True(gm.continueTips.activeSelf);

		Scene.Frames(1, "Fire2");
		// Fire2 asks for the next level; the frame after wakes Level2, whose start is (0, 3), and
		// the win is cleared.
		Scene.Frames(1);
		Assert.Equal("Level2", SceneManager.GetActiveScene().name);
		Assert.Equal(new Vector3(0, 3, 0), Scene.Find("Square").transform.position);
		Assert.False(gm.wonGame);
	}

	[Fact]
	public void QWinsAndJumpReplaysLevel1WithTheCubeSky()
	{
		Scene.Level("Level1", Scene.Sky);
		GameManager gm = GameManager.gm;
		gm.cubedSunsSprite = new Sprite();
		gm.cubeCloudsSprite = new Sprite();
		Scene.Frames(1, "q");
		Assert.True(gm.wonGame);
		Assert.Equal("Level2", gm.loadLevel);

		GameObject circle = Scene.Find("Circle");
		Scene.Frames(1, "Jump");
		Scene.Frames(2);
		Assert.True(circle == null);
		Assert.Equal("Level1", SceneManager.GetActiveScene().name);
		Assert.Same(gm.cubedSunsSprite, Scene.Find("Sun").GetComponent<SpriteRenderer>().sprite);
		Assert.Same(gm.cubeCloudsSprite, Scene.Find("Cloud").GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void HoldingAHeavyBodyOnACountTimeSwitchWinsOnlyAfterCriticalTime()
	{
		Scene.Level();
		GameObject text = Program.Place("SwitchText", 100, 5);
		text.AddComponent<Text>().enabled = false;
		// A kinematic body of mass 5, the critical mass, rests on the plate's trigger; at 0.02 s a
		// frame, 150 frames (3 s) are not yet enough, and 152 are.
		AttachObject plate = Program.Box<AttachObject>(Program.Place("Plate", 100, 0), 1, 1, true);
		plate.mode = "countTime";
		plate.criticalMass = 5;
		plate.attachObject = text;
		GameObject weight = Program.Place("Weight", 100, 0.5f);
		weight.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
		weight.GetComponent<Rigidbody2D>().mass = 5;
		weight.AddComponent<BoxCollider2D>();
		Scene.Frames(150);
		Assert.False(GameManager.gm.wonGame);
		Scene.Frames(2);
		Assert.True(GameManager.gm.wonGame);
		Assert.Equal("Level1", GameManager.gm.loadLevel);
		Assert.True(text.GetComponent<Text>().enabled);
	}

	[Fact]
	public void EndToTheTutorialSwapsInTheCubeSky()
	{
		Scene.Level("Level1", Scene.Sky);
		GameManager gm = GameManager.gm;
		gm.cubedSunsSprite = new Sprite();
		Scene.Find("EndPoint").GetComponent<EndPoint>().nextLevel = "tutorial";
		Scene.MoveTo("Circle", new Vector3(-13, 0, 0));
		Scene.Frames(1);
		Assert.True(gm.gameRestart);

		Scene.Frames(1, "Fire2");
		Scene.Frames(2);
		Assert.Equal("tutorial", SceneManager.GetActiveScene().name);
		Assert.Equal(new Vector3(-27, 2, 0), Scene.Find("Square").transform.position);
		Assert.Same(gm.cubedSunsSprite, Scene.Find("Sun").GetComponent<SpriteRenderer>().sprite);
		Assert.False(gm.gameRestart);
	}
}
