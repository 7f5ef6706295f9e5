// Stand-in of the Unity engine: sound, animation and physics parts. No device plays or moves
// anything: each records what was asked of it, so that a run can read it.
namespace UnityEngine
{
	public class AudioClip : Object {
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }

		/// <summary>Plays the clip on a new "One shot audio" object at the position.</summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			GameObject shot = new GameObject("One shot audio");
			shot.transform.position = position;
			AudioSource source = shot.AddComponent<AudioSource>();
			source.clip = clip;
			source.Play();
		}
	}

	public class Animation : Component {
		string playing;
		public bool isPlaying => playing != null;
		public bool IsPlaying(string name) => playing == name;
		public void Play() { playing = ""; }
		public void Play(string animation) { playing = animation; }
		public void Stop() { playing = null; }
	}

	public class Rigidbody : Component {
		Vector3 force;
		public void AddForce(Vector3 push) { force = force + push; }
		/// <summary>All the force added so far: no physics step ever spends it.</summary>
		public Vector3 GetAccumulatedForce() => force;
	}

	public class Collider : Component {
	}

	public class Collision {
		public GameObject gameObject { get; }
		public Collision(GameObject other) { gameObject = other; }
	}
}
