// Stand-in for the Unity engine: the host part that Unity's player does. It runs frames with the
// buttons held, plain physics, triggers, coroutines and scene loads; no scene files exist, so
// BuildScene builds a scene's objects when it loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static Action<string> BuildScene;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static HashSet<string> held = new HashSet<string>();
		internal static HashSet<string> heldBefore = new HashSet<string>();
		internal static string activeScene = string.Empty;
		static string pendingScene;
		static bool inFrame;
		static int frame;
		static double time;
		static List<Routine> routines = new List<Routine>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public double until;
		}

		public static void Reset()
		{
			BuildScene = null;
			objects.Clear();
			behaviours.Clear();
			held.Clear();
			heldBefore.Clear();
			activeScene = string.Empty;
			pendingScene = null;
			frame = 0;
			time = 0;
			routines.Clear();
			touching.Clear();
		}

		// One frame with these buttons, keys and axes ("Horizontal=-1") held.
		public static void Frame(params string[] buttons)
		{
			inFrame = true;
			frame++;
			time += Time.deltaTime;
			heldBefore = held;
			held = new HashSet<string>(buttons);
			foreach (MonoBehaviour behaviour in behaviours.ToArray()) {
				// Awake runs at the start of the next frame here, while Unity calls it as soon as
				// the component is added to an active object.
				if (!behaviour.awoken && Live(behaviour)) {
					behaviour.awoken = true;
					Call(behaviour, "Awake");
				}
			}
			foreach (MonoBehaviour behaviour in behaviours.ToArray()) {
				if (behaviour.awoken && !behaviour.started && behaviour.enabled && Live(behaviour)) {
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			Physics();
			Triggers();
			foreach (MonoBehaviour behaviour in behaviours.ToArray()) {
				if (behaviour.started && behaviour.enabled && Live(behaviour)) {
					Call(behaviour, "Update");
				}
			}
			foreach (Routine routine in routines.ToArray()) {
				if (routine.owner.destroyed || (frame > routine.frame && time >= routine.until - 0.0001 && !Step(routine))) {
					routines.Remove(routine);
				}
			}
			inFrame = false;
			if (pendingScene != null) {
				string sceneName = pendingScene;
				pendingScene = null;
				LoadScene(sceneName);
			}
		}

		internal static void LoadScene(string sceneName)
		{
			if (inFrame) {
				pendingScene = sceneName;
				return;
			}
			foreach (GameObject gameObject in objects.ToArray()) {
				if (!gameObject.kept && (object)gameObject.transform.parent == null) {
					Object.Destroy(gameObject);
				}
			}
			activeScene = sceneName;
			BuildScene?.Invoke(sceneName);
		}

		internal static void Remove(GameObject gameObject)
		{
			gameObject.destroyed = true;
			objects.Remove(gameObject);
			foreach (Component component in gameObject.components) {
				component.destroyed = true;
			}
			foreach (Transform child in gameObject.transform.children) {
				Remove(child.gameObject);
			}
		}

		// Runs a coroutine to its first yield at once, then on later frames.
		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			if (Step(routine)) {
				routines.Add(routine);
			}
		}

		// Runs a coroutine to its next yield; false once it has ended.
		static bool Step(Routine routine)
		{
			if (!routine.body.MoveNext()) {
				return false;
			}
			routine.frame = frame;
			routine.until = time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
			return true;
		}

		static bool Live(MonoBehaviour behaviour)
		{
			return !behaviour.destroyed && behaviour.gameObject.activeInHierarchy;
		}

		static void Call(MonoBehaviour behaviour, string method, params object[] arguments)
		{
			MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			// An exception thrown by a message escapes to the caller here, while Unity logs it and
			// goes on with the frame.
			info?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments.Length == 0 ? null : arguments, null);
		}

		static bool IsDynamic(GameObject gameObject)
		{
			Rigidbody2D body = gameObject.GetComponent<Rigidbody2D>();
			return body != null && body.bodyType == RigidbodyType2D.Dynamic;
		}

		static List<Collider2D> Colliders()
		{
			List<Collider2D> colliders = new List<Collider2D>();
			foreach (GameObject gameObject in objects) {
				foreach (Component component in gameObject.components) {
					if (component is Collider2D collider && collider.enabled && gameObject.activeInHierarchy) {
						colliders.Add(collider);
					}
				}
			}
			return colliders;
		}

		// Dynamic bodies fall and move; a solid collider of theirs is pushed out of the solid colliders
		// of objects without a Dynamic body along the shallower axis, losing its speed on that axis.
		static void Physics()
		{
			foreach (GameObject gameObject in objects) {
				if (gameObject.activeInHierarchy && IsDynamic(gameObject)) {
					Rigidbody2D body = gameObject.GetComponent<Rigidbody2D>();
					body.velocity += new Vector2(0, -9.81f * body.gravityScale * Time.deltaTime);
					gameObject.transform.position += (Vector3)(body.velocity * Time.deltaTime);
				}
			}
			List<Collider2D> colliders = Colliders();
			foreach (Collider2D mine in colliders) {
				if (mine.isTrigger || !IsDynamic(mine.gameObject)) {
					continue;
				}
				foreach (Collider2D other in colliders) {
					Vector2 overlap = mine.Overlap(other);
					if (other.isTrigger || IsDynamic(other.gameObject) || overlap.x <= 0 || overlap.y <= 0) {
						continue;
					}
					Rigidbody2D body = mine.GetComponent<Rigidbody2D>();
					Vector3 position = mine.transform.position;
					Vector2 velocity = body.velocity;
					if (overlap.x < overlap.y) {
						position.x += mine.center.x < other.center.x ? -overlap.x : overlap.x;
						velocity.x = 0;
					} else {
						position.y += mine.center.y < other.center.y ? -overlap.y : overlap.y;
						velocity.y = 0;
					}
					mine.transform.position = position;
					body.velocity = velocity;
				}
			}
		}

		// Every overlapping pair of colliders on different objects, at least one a trigger: Enter on the
		// first frame, Stay on every frame, Exit when they part.
		static void Triggers()
		{
			List<Collider2D> colliders = Colliders();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders[i];
					Collider2D b = colliders[j];
					Vector2 overlap = a.Overlap(b);
					// No Rigidbody2D is needed for trigger messages here, while Unity sends them
					// only when one of the pair has one.
					if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && overlap.x > 0 && overlap.y > 0) {
						now.Add((a, b));
					}
				}
			}
			foreach ((Collider2D, Collider2D) pair in touching) {
				if (!now.Contains(pair)) {
					Send(pair, "OnTriggerExit2D");
				}
			}
			foreach ((Collider2D, Collider2D) pair in now) {
				if (!touching.Contains(pair)) {
					Send(pair, "OnTriggerEnter2D");
				}
				Send(pair, "OnTriggerStay2D");
			}
			touching = now;
		}

		static void Send((Collider2D a, Collider2D b) pair, string method)
		{
			Send(pair.a.gameObject, pair.b, method);
			Send(pair.b.gameObject, pair.a, method);
		}

		static void Send(GameObject receiver, Collider2D other, string method)
		{
			foreach (Component component in receiver.components.ToArray()) {
				if (component is MonoBehaviour behaviour && !behaviour.destroyed) {
					Call(behaviour, method, other);
				}
			}
		}
	}
}
