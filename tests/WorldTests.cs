/*
 * Builds small setups on the loaded level with the Program helpers, advances the game through
 * Scene.Frames and checks object state, camera values and the exact log lines counted by
 * Scene.Logged. Each test begins with Scene.Level, which resets the shared statics and sends
 * console output to a fresh log. The assembly-wide attribute turns off parallel runs because the
 * engine, GameManager and log state are static and shared.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldTests
{
	[Fact]
	public void SecretSunAndCloudChangeTheSkyNowAndInLaterScenes()
	{
		// Passing Scene.Sky as the extra builder puts the sky and the two secret pickups into the
		// level before Level runs its two settling frames.
		Scene.Level("Level1", Scene.Sky);
		// Placing "Circle" on the secret sun at x -30 and running two frames is enough for the
		// pickup to be gone and for the sky sun to take its sprite.
		Scene.MoveTo("Circle", new Vector3(-30, 0, 0));
		Scene.Frames(2);
		Assert.Null(Scene.Find("SecretSun"));
		Assert.Same(Scene.secretSun, Scene.Find("Sun").GetComponent<SpriteRenderer>().sprite);
		Scene.MoveTo("Circle", new Vector3(-33, 0, 0));
		Scene.Frames(2);
		Assert.Null(Scene.Find("SecretCloud"));
		// Both children are read by index because Find returns only the first object named
		// "Cloud".
		foreach (Transform cloud in new[] { Scene.Find("Clouds").transform.GetChild(0), Scene.Find("Clouds").transform.GetChild(1) }) {
			Assert.Same(Scene.secretCloud, cloud.GetComponent<SpriteRenderer>().sprite);
		}

		// One frame holding "w", then two plain frames; the checks after it expect the secret
		// sprites to stay and neither pickup to return.
		Scene.Frames(1, "w");
		Scene.Frames(2);
		Assert.Same(Scene.secretSun, Scene.Find("Sun").GetComponent<SpriteRenderer>().sprite);
		// Find gives the first "Cloud" only, so this checks a single cloud.
		Assert.Same(Scene.secretCloud, Scene.Find("Cloud").GetComponent<SpriteRenderer>().sprite);
		Assert.Null(Scene.Find("SecretSun"));
		Assert.Null(Scene.Find("SecretCloud"));
	}

	/// <summary>
	/// Kinematic bodies ignore gravity and stay where they are placed, so tests move them by hand;
	/// mass is the value the plate and pusher tests vary.
	/// </summary>
	static GameObject Body(string name, float x, float y, float mass)
	{
		GameObject body = Program.Place(name, x, y);
		Rigidbody2D rb = body.AddComponent<Rigidbody2D>();
		rb.bodyType = RigidbodyType2D.Kinematic;
		rb.mass = mass;
		body.AddComponent<BoxCollider2D>();
		return body;
	}

	[Fact]
	public void SwitchPlateHidesItsObjectWhileAHeavyBodyRestsOnIt()
	{
		Scene.Level();
		GameObject door = Program.Place("Door", 105, 0);
		AttachObject plate = Program.Box<AttachObject>(Program.Place("Plate", 100, 0), 1, 1, true);
		plate.mode = "disable";
		plate.criticalMass = 5;
		plate.attachObject = door;
		// A mass of 1 is below criticalMass 5, so the door stays active. The mass 5 body that
		// follows equals the limit and hides the door, so the test expects the limit itself to
		// count.
		GameObject light = Body("Light", 100, 0.5f, 1);
		Scene.Frames(2);
		Assert.True(door.activeSelf);

		GameObject heavy = Body("Heavy", 100, 0.5f, 5);
		Scene.Frames(1);
		Assert.False(door.activeSelf);
		// Lifting the heavy body clear of the 1x1 plate brings the door back within one frame.
		heavy.transform.position = new Vector3(100, 10, 0);
		Scene.Frames(1);
		Assert.True(door.activeSelf);
	}

	static GameObject Pusher(out GameObject load)
	{
		GameObject plate = Program.Place("Plate", 100, 0);
		// A 1 wide, 10 tall trigger, with the pusher at x 103 as its child and the load sitting
		// inside the pusher; one frame lets them register.
		Program.Box<DetectDownForce>(plate, 1, 10, true);
		Program.Box<PushUp>(Program.Place("Pusher", 103, 0, plate), 1, 1, true);
		load = Body("Load", 103, 0, 1);
		Scene.Frames(1);
		return plate;
	}

	[Fact]
	public void FallingHeavyBodyMakesThePusherLaunchTheBodyInsideIt()
	{
		Scene.Level();
		Pusher(out GameObject load);
		GameObject weight = Body("Weight", 100, 0, 5);
		// A mass 5 body moving down at 1 is expected to turn the load dynamic with an upward
		// velocity of 6, checked to three decimals.
		weight.GetComponent<Rigidbody2D>().velocity = new Vector2(0, -1);
		Scene.Frames(1);
		Assert.Equal(RigidbodyType2D.Dynamic, load.GetComponent<Rigidbody2D>().bodyType);
		Assert.Equal(6, load.GetComponent<Rigidbody2D>().velocity.y, 3);
	}

	[Fact]
	public void PusherIgnoresLightBodiesWaitsInterTimeAndNeedsABodyInside()
	{
		Scene.Level();
		Pusher(out GameObject load);
		GameObject weight = Body("Weight", 100, 0, 1);
		Rigidbody2D body = weight.GetComponent<Rigidbody2D>();
		// Dynamic with zero gravity keeps the fall speed at a steady -1, so only the mass changes
		// between the two phases.
		body.bodyType = RigidbodyType2D.Dynamic;
		body.gravityScale = 0;
		body.velocity = new Vector2(0, -1);
		Scene.Frames(2);
		Assert.Equal(0, Scene.Logged("Push is called"));

		// At mass 5 one push is logged within 20 frames and a second within 10 more. By then the
		// load is no longer inside, which logs "PushTargetIsNull" once.
		body.mass = 5;
		Scene.Frames(20);
		Assert.Equal(1, Scene.Logged("Push is called"));
		Scene.Frames(10);
		Assert.Equal(2, Scene.Logged("Push is called"));
		Assert.Equal(1, Scene.Logged("PushTargetIsNull"));
	}

	[Fact]
	public void BlockTakesItsResultColourOnceDynamic()
	{
		Scene.Level();
		GameObject block = Program.Sprite("Changer", 100, 0, new Color(0.5f, 0, 0.5f));
		block.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
		// While kinematic the colour is kept; once dynamic, result colour 2 is expected to become
		// GameManager.PushColor.
		block.AddComponent<ChangeColor>().resultColor = 2;
		Scene.Frames(2);
		Assert.Equal(new Color(0.5f, 0, 0.5f), block.GetComponent<SpriteRenderer>().color);
		block.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
		Scene.Frames(1);
		Assert.Equal(GameManager.PushColor, block.GetComponent<SpriteRenderer>().color);
	}

	[Fact]
	public void ChildrenHideWhileAMovableBlockIsInside()
	{
		Scene.Level();
		GameObject hider = Program.Place("Hider", 100, 0);
		Program.Box<triggerDestroy>(hider, 2, 2, true);
		GameObject child = Program.Place("Hidden", 100, 5, hider);
		// An untagged body inside leaves the child shown; only the "MovableBlock" tag hides it.
		GameObject other = Body("Other", 100, 0, 1);
		Scene.Frames(2);
		Assert.True(child.activeSelf);

		GameObject block = Body("Block", 100, 0, 1);
		block.tag = "MovableBlock";
		Scene.Frames(1);
		Assert.False(child.activeSelf);
		block.transform.position = new Vector3(100, 10, 0);
		Scene.Frames(1);
		Assert.True(child.activeSelf);
	}

	[Fact]
	public void CameraHeadsForItsTargetAndZoomsWithItsHeight()
	{
		Scene.Level();
		Camera camera = Camera.main;
		myCameraFollow follow = camera.GetComponent<myCameraFollow>();
		follow.target = Program.Place("Marker", 100, 3);
		float x = camera.transform.position.x;
		Scene.Frames(1);
		Assert.Equal(new Vector3(100, 3, 0), follow.endPosition);
		// One frame moves the camera a tenth of the gap: from x 0 toward 100 it reaches 10. After
		// 300 frames a target at height 3 settles the view at 70.
		Assert.Equal(x + (100 - x) * 0.1f, camera.transform.position.x, 3);
		Scene.Frames(300);
		Assert.Equal(70, camera.fieldOfView, 0);
	}

	[Fact]
	public void ZoomIsHeldInItsRangeAndRefusesBadInput()
	{
		Scene.Level();
		Camera camera = Camera.main;
		AutoZoom zoom = camera.GetComponent<AutoZoom>();
		GameObject marker = Program.Place("Marker", 100, 100);
		camera.GetComponent<myCameraFollow>().target = marker;
		Scene.Frames(400);
		// A target high above drives the view to its upper limit of 160, and one far below drives
		// it to the lower limit of 30.
		Assert.Equal(160, camera.fieldOfView, 0);
		marker.transform.position = new Vector3(100, -100, 0);
		Scene.Frames(400);
		Assert.Equal(30, camera.fieldOfView, 0);

		camera.GetComponent<myCameraFollow>().target = null;
		zoom.updateZoom(null);
		// Each bad input logs its line once and leaves the view at 30.
		zoom.setZoom(-5);
		Assert.Equal(1, Scene.Logged("target is null, error"));
		Assert.Equal(1, Scene.Logged("camera view is our of bound"));
		Scene.Frames(10);
		Assert.Equal(30, camera.fieldOfView, 0);
		zoom.setZoom(90);
		zoom.autoZoom = false;
		Scene.Frames(10);
		Assert.Equal(30, camera.fieldOfView, 0);
		zoom.autoZoom = true;
		float view = camera.fieldOfView;
		Scene.Frames(1);
		// With autoZoom back on, each frame covers 1/150 of the gap: from 30 toward 90 the view
		// steps to 30.4.
		Assert.Equal(view + (90 - view) / 150, camera.fieldOfView, 3);
	}

	static TutorialPuzzle Tutorial(int step, float x)
	{
		// A 4x4 trigger with a Target child at the puzzle's x and a Ground child at -30.
		GameObject puzzle = Program.Place("Tutorial", x, 0);
		Program.Place("Target", x, 0, puzzle);
		Program.Place("Ground", -30, 0, puzzle);
		TutorialPuzzle tutorial = Program.Box<TutorialPuzzle>(puzzle, 4, 4, true);
		tutorial.tutorialNum = step;
		tutorial.words = "Hold Fire3";
		tutorial.tutorialText = Program.Place("TutorialText", 0, 0).AddComponent<Text>();
		tutorial.mainCam = Camera.main;
		return tutorial;
	}

	[Fact]
	public void TutorialWordsShowWhileThePlayerIsInsideAndStepFiveWidensTheView()
	{
		Scene.Level();
		// At -24 the trigger covers the player's start, so the words show, and moving "Circle" to
		// -34 clears them.
		TutorialPuzzle words = Tutorial(4, -24);
		Scene.Frames(2);
		Assert.Equal("Hold Fire3", words.tutorialText.text);
		Scene.MoveTo("Circle", new Vector3(-34, 0, 0));
		Scene.Frames(1);
		Assert.Equal(string.Empty, words.tutorialText.text);

		// Step 5 turns autoZoom off, clears its words within 100 frames and widens the view to
		// about 130; leaving restores autoZoom and roughly the earlier view.
		TutorialPuzzle zoom = Tutorial(5, -34);
		Camera camera = Camera.main;
		float view = camera.fieldOfView;
		Scene.Frames(2);
		Assert.Equal("Hold Fire3", zoom.tutorialText.text);
		Assert.False(camera.GetComponent<AutoZoom>().autoZoom);
		Scene.Frames(100);
		Assert.Equal(string.Empty, zoom.tutorialText.text);
		Assert.InRange(camera.fieldOfView, 130, 131);

		Scene.MoveTo("Circle", new Vector3(-24, 0, 0));
		Scene.Frames(40);
		Assert.InRange(camera.fieldOfView, view - 2, view + 1);
		Assert.True(camera.GetComponent<AutoZoom>().autoZoom);
	}

	[Fact]
	public void TutorialStepsEndOnceTheCameraPassesTheGround()
	{
		Scene.Level();
		TutorialPuzzle first = Tutorial(1, 100);
		Program.Place("Leaf", 100, 0, first.transform.Find("Target").gameObject);
		TutorialPuzzle second = Tutorial(2, 110);
		Program.Place("Leaf", 110, 0, second.transform.Find("Target").gameObject);
		TutorialPuzzle third = Tutorial(3, 120);
		Scene.Frames(2);
		Assert.False(first.tutorialDone || second.tutorialDone || third.tutorialDone);

		// Steps 1 and 2 finish when their Target loses its child, and step 3 when its Ground goes
		// inactive. Afterwards both checked grounds are active again and step 3's Target is
		// hidden.
		Object.Destroy(first.transform.Find("Target").GetChild(0).gameObject);
		Object.Destroy(second.transform.Find("Target").GetChild(0).gameObject);
		third.transform.Find("Ground").gameObject.SetActive(false);
		Scene.Frames(1);
		Assert.True(first.tutorialDone && second.tutorialDone && third.tutorialDone);
		Assert.True(first.transform.Find("Ground").gameObject.activeSelf);
		Assert.True(third.transform.Find("Ground").gameObject.activeSelf);
		Assert.False(third.transform.Find("Target").gameObject.activeSelf);
	}
}
