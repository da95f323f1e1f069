// Stand-in for Unity's built-in components: they hold their settings and do no rendering, physics or sound.
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public bool loop;
		bool playing;
		// As in Unity, a source plays only while it is enabled and its object is active.
		public bool isPlaying => playing && enabled && gameObject.activeInHierarchy;
		public void Play() => playing = enabled && gameObject.activeInHierarchy;
		public void Stop() => playing = false;
	}

	public class Animator : Behaviour { }

	public class MeshRenderer : Behaviour { }

	public class Collider : Component { }

	public class Rigidbody : Component
	{
		public bool isKinematic;
		// The last push's force, recorded instead of simulated.
		public float explosionForce;

		public void AddExplosionForce(float force, Vector3 position, float radius, float upwardsModifier, ForceMode mode)
		{
			explosionForce = force;
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public static class Physics
	{
		public static Collider[] OverlapSphere(Vector3 position, float radius) =>
			Engine.objects.Where(o => o.activeInHierarchy && Vector3.Distance(o.transform.position, position) <= radius)
				.Select(o => o.GetComponent<Collider>()).Where(c => c != null).ToArray();
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		// The inset is placed at the object's position, read as a fraction of the screen.
		public bool HitTest(Vector3 screenPosition)
		{
			var p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height).Contains(screenPosition);
		}
	}
}
