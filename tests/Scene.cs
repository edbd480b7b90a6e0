using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads the example's placeholder level, finds its objects and reads what the game logged.
static class Scene
{
	static StringWriter log;
	public static Sprite secretSun = new Sprite();
	public static Sprite secretCloud = new Sprite();

	public static void Level(string name = "Level1", Action<string> extra = null)
	{
		Engine.Reset();
		GameManager.gm = null;
		GameManager.checkedPoint = Vector3.zero;
		GroundChecker.groundedVers = new List<int> { 0, 0, 0, 0 };
		PublicAudioSource.publicAudio = null;
		log = new StringWriter();
		Console.SetOut(log);
		Engine.BuildScene = scene => {
			Program.BuildScene(scene);
			extra?.Invoke(scene);
		};
		SceneManager.LoadScene(name);
		Frames(2);
	}

	// A sky with a sun and two clouds, and the secret sun and cloud to the left of the start.
	public static void Sky(string scene)
	{
		Program.Sprite("Sun", 0, 20, new Color(1, 1, 0)).AddComponent<Reporter>();
		GameObject clouds = Program.Place("Clouds", 0, 20);
		clouds.AddComponent<Reporter>().reporterName = "Clouds";
		Program.Sprite("Cloud", 5, 20, new Color(1, 1, 1), clouds);
		Program.Sprite("Cloud", 9, 20, new Color(1, 1, 1), clouds);
		Program.Box<SecretSun>(Program.Sprite("SecretSun", -30, 0, new Color(1, 1, 0)), 1, 1, true).GetComponent<SpriteRenderer>().sprite = secretSun;
		Program.Box<SecretCloud>(Program.Sprite("SecretCloud", -33, 0, new Color(1, 1, 1)), 1, 1, true).GetComponent<SpriteRenderer>().sprite = secretCloud;
	}

	public static void Frames(int count, params string[] held)
	{
		for (int i = 0; i < count; i++) {
			Engine.Frame(held);
		}
	}

	// Rolls the ball against the block and holds Fire3 until it is absorbed.
	public static void TakeBlock()
	{
		Frames(40, "Horizontal=1");
		Frames(80, "Fire3");
		Frames(1);
	}

	public static GameObject Find(string name)
	{
		return Engine.objects.Find(gameObject => gameObject.name == name);
	}

	public static void MoveTo(string name, Vector3 position)
	{
		Find(name).transform.position = position;
	}

	public static int Logged(string line)
	{
		return log.ToString().Split(Environment.NewLine).Count(logged => logged == line);
	}
}
