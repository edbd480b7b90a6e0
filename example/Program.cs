// Does the engine's part of starting the game: one placeholder layout stands for every scene, and
// each line of standard input is played as frames, e.g. "40 Horizontal=1", "80 Fire3", "Jump".
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	static void Main()
	{
		// Must come before LoadScene: outside a frame, LoadScene calls BuildScene at once, and
		// with none set the scene would stay empty.
		Engine.BuildScene = BuildScene;
		SceneManager.LoadScene("Level1");
		string line;
		// The same held set goes to every frame of a line, so a button counts as pressed only in
		// the first of those frames.
		while ((line = Console.ReadLine()) != null) {
			string[] held = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			int frames = 1;
			// E.g. "40 Horizontal=1" holds Horizontal=1 for 40 frames; "Jump" fails to parse and
			// holds Jump for one frame; a blank line plays one frame with nothing held.
			if (held.Length > 0 && int.TryParse(held[0], out frames)) {
				held = held[1..];
			} else {
				// TryParse leaves 0 when it fails, so the count is set back to one.
				frames = 1;
			}
			for (int i = 0; i < frames; i++) {
				Engine.Frame(held);
			}
		}
	}

	/// <summary>
	/// The parent is set first, and the stub Transform keeps world positions both when reparented
	/// and when assigned, so x and y are world coordinates even for a child.
	/// </summary>
	public static GameObject Place(string name, float x, float y, GameObject parent = null)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.transform.parent = parent?.transform;
		gameObject.transform.position = new Vector3(x, y, 0);
		return gameObject;
	}

	public static GameObject Sprite(string name, float x, float y, Color color, GameObject parent = null)
	{
		GameObject gameObject = Place(name, x, y, parent);
		SpriteRenderer renderer = gameObject.AddComponent<SpriteRenderer>();
		renderer.color = color;
		renderer.sprite = new Sprite();
		return gameObject;
	}

	public static T Box<T>(GameObject gameObject, float width, float height, bool isTrigger) where T : MonoBehaviour, new()
	{
		BoxCollider2D box = gameObject.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = isTrigger;
		return gameObject.AddComponent<T>();
	}

	// The same layout for Level1, Level2 and tutorial; the game puts the player at the level's start.
	public static void BuildScene(string sceneName)
	{
		GameObject manager = Place("GameManager", 0, 0);
		GameManager gm = manager.AddComponent<GameManager>();
		gm.kineBlock = Sprite("KinematicColor", 0, 0, new Color(0.5f, 0.5f, 0.5f), manager);
		gm.triBlock = Sprite("TriggerColor", 0, 0, new Color(0, 1, 0), manager);
		gm.pusBlock = Sprite("PushColor", 0, 0, new Color(1, 0, 0), manager);
		gm.norBlock = Sprite("NormalColor", 0, 0, new Color(1, 1, 1), manager);
		gm.movBlock = Sprite("MoveableColor", 0, 0, new Color(0, 0, 1), manager);

		GameObject wonText = Place("WonText", 0, 0);
		wonText.AddComponent<Text>().enabled = false;
		wonText.AddComponent<WonText>();
		GameObject endTips = Place("EndTips", 0, 0);
		endTips.AddComponent<EndTips>();
		Place("Restart", 0, 0, endTips).SetActive(false);
		Place("NextLevel", 0, 0, endTips).SetActive(false);

		// Camera.main finds this by the MainCamera tag, an enabled Camera component and an active
		// object, so all three are needed here.
		GameObject camera = Place("Main Camera", -24, 0);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<myCameraFollow>();
		camera.AddComponent<AutoZoom>();

		GameObject audio = Place("Audio", 0, 0);
		audio.AddComponent<AudioSource>();
		audio.AddComponent<PublicAudioSource>();

		GameObject player = Place("Player", -24, 0);
		player.AddComponent<PlayerReport>();
		SwitchControl switchControl = player.AddComponent<SwitchControl>();

		GameObject circle = Sprite("Circle", -24, 0, new Color(1, 1, 1), player);
		circle.tag = "Player";
		circle.AddComponent<Rigidbody2D>();
		circle.AddComponent<CircleCollider2D>();
		// A second collider, a radius-1 trigger, around the circle; its first, solid collider
		// keeps the default radius of 0.5.
		CircleCollider2D absorbRange = circle.AddComponent<CircleCollider2D>();
		absorbRange.radius = 1;
		absorbRange.isTrigger = true;
		circle.AddComponent<CircleMove>();
		Absorb absorb = circle.AddComponent<Absorb>();
		absorb.cude = Sprite("Cube", -24, 0, new Color(1, 1, 1), circle);
		absorb.cude.SetActive(false);
		// Half a unit down is the circle's bottom edge at radius 0.5, where this 0.2 trigger
		// touches the ground.
		Box<CircleGroundDetector>(Place("GroundDetector", -24, -0.5f, circle), 0.2f, 0.2f, true);

		GameObject square = Sprite("Square", -24, 0, new Color(1, 1, 1), player);
		square.tag = "Player";
		square.AddComponent<Rigidbody2D>().mass = 5;
		Box<Rotate>(square, 1, 1, false);
		for (int i = 0; i < 4; i++) {
			// Even i sits 0.5 left of the center and odd i 0.5 right; i below 2 sits at y -0.5, so
			// corners 0 and 1 are the bottom ones and 2 and 3 the top ones.
			GameObject corner = Place("Corner" + i, -24 + (i % 2 == 0 ? -0.5f : 0.5f), i < 2 ? -0.5f : 0.5f, square);
			Box<GroundChecker>(corner, 0.2f, 0.2f, true).vertexIdx = i;
		}
		switchControl.circle = circle;
		switchControl.square = square;

		GameObject ground = Place("Ground", -15, -1);
		ground.tag = "Ground";
		// Centered at x -15 and 50 wide, the ground spans x -40 to 10; its top is at y -0.5, where
		// the radius-0.5 circle at y 0 rests.
		ground.AddComponent<BoxCollider2D>().size = new Vector2(50, 1);

		GameObject block = Sprite("MovableBlock", -20, 0, new Color(0, 0, 1));
		block.tag = "MovableBlock";
		block.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
		Box<PowerUp>(block, 1, 1, false).powerType = 1;
		Box<CheckPoint>(Sprite("CheckPoint", -17, 0, new Color(1, 1, 1)), 1, 1, true);
		Box<EndPoint>(Sprite("EndPoint", -13, 0, new Color(1, 1, 1)), 1, 1, true);
	}
}
