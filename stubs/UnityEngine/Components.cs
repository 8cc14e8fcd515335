// Stand-in for the Unity engine's built-in components and assets: plain values, no rendering,
// physics or sound output. Audio calls are logged.
namespace UnityEngine
{
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;

		public Vector3 localPosition
		{
			// The local position is a plain offset from the parent's position here, while Unity
			// also applies the parent's rotation and scale.
			get { return parent ? position - parent.position : position; }
			set { position = parent ? parent.position + value : value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public void Rotate(Vector3 axis, float angle) { rotation = rotation * Quaternion.AngleAxis(angle, axis); }
		public void Rotate(Vector3 eulerAngles) { rotation = rotation * Quaternion.Euler(eulerAngles); }

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion turn = Quaternion.AngleAxis(angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class Font : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;

		public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(screenPosition); }
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Font font;
		public int fontSize;
		public Vector2 pixelOffset;
		public Material material = new Material();
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake;
		public float volume = 1;
		bool playing;
		float startedAt;

		/// <summary>A clip that does not loop stops by itself after its length.</summary>
		public bool isPlaying
		{
			get { return playing && (loop || clip == null || Time.realtimeSinceStartup - startedAt < clip.length); }
		}

		public void Play()
		{
			playing = true;
			startedAt = Time.realtimeSinceStartup;
			Report("Play");
		}

		public void Stop() { if (isPlaying) Report("Stop"); playing = false; }
		/// <summary>
		/// Pause here is the same as Stop and keeps no playback position, unlike Unity, which keeps
		/// it for UnPause.
		/// </summary>
		public void Pause() { if (isPlaying) Report("Pause"); playing = false; }

		void Report(string what)
		{
			PlayerLoop.Log("Audio " + what + " " + (clip ? clip.name : "(no clip)") + " on " + name + " volume " + volume + (loop ? " loop" : ""));
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Collider : Component { }

	public class Collision
	{
		public GameObject gameObject;
	}
}
