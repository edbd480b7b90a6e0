// Stand-in for the Unity engine: camera, sprites, sound, bodies, colliders and UI text. Nothing is
// drawn and no sound is played.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		// The enabled camera on an active object tagged MainCamera.
		public static Camera main {
			get {
				foreach (GameObject gameObject in Engine.objects) {
					Camera camera = gameObject.GetComponent<Camera>();
					if (gameObject.activeInHierarchy && gameObject.CompareTag("MainCamera") && camera != null && camera.enabled) {
						return camera;
					}
				}
				return null;
			}
		}
	}

	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Component
	{
		public Color color = new Color(1, 1, 1);
		public Sprite sprite;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		// There is no sound device, so nothing plays.
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
		}
	}

	public class PhysicsMaterial2D : Object
	{
	}

	public enum RigidbodyType2D
	{
		Dynamic,
		Kinematic,
		Static
	}

	public enum RigidbodyConstraints2D
	{
		None
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1;
		public float gravityScale = 1;
		public RigidbodyType2D bodyType = RigidbodyType2D.Dynamic;
		public RigidbodyConstraints2D constraints;
		public PhysicsMaterial2D sharedMaterial;

		// A force changes a Dynamic body's velocity over one frame; there is no torque.
		public void AddForce(Vector2 force)
		{
			if (bodyType == RigidbodyType2D.Dynamic) {
				velocity += force / mass * Time.deltaTime;
			}
		}

		public void AddForceAtPosition(Vector2 force, Vector2 position)
		{
			AddForce(force);
		}
	}

	public abstract class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;

		internal abstract Vector2 extents { get; }

		internal Vector3 center {
			get { return transform.position + (Vector3)offset; }
		}

		// How far the two boxes overlap on each axis; both are positive only while they overlap.
		internal Vector2 Overlap(Collider2D other)
		{
			Vector3 distance = center - other.center;
			return new Vector2(extents.x + other.extents.x - Mathf.Abs(distance.x), extents.y + other.extents.y - Mathf.Abs(distance.y));
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		internal override Vector2 extents {
			get { return size / 2; }
		}
	}

	// Overlaps are those of the circle's bounding box.
	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;

		internal override Vector2 extents {
			get { return new Vector2(radius, radius); }
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}
