// Stand-in for Unity's audio, animation and physics components (UnityEngine). Sounds and
// animations print a line; a Rigidbody moves by its velocity each frame, with no gravity and no
// contact detection: the example delivers contacts when told.
using System;

namespace UnityEngine {
	public enum RigidbodyConstraints {
		None
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public void PlayOneShot(AudioClip clip) {
			Console.WriteLine("PlayOneShot " + clip.name);
		}
	}

	public static class AudioListener {
		public static bool pause;
	}

	public class Animation : Behaviour {
		public void Play(string animation) {
			Console.WriteLine("Animation.Play " + animation);
		}
	}

	public class Animator : Behaviour {
	}

	public class Rigidbody : Component {
		public bool useGravity = true;
		public RigidbodyConstraints constraints;
		public Vector3 velocity;

		/// <summary>
		/// Adds force × deltaTime to the velocity, for a mass of 1.
		/// </summary>
		public void AddForce(Vector3 force) {
			velocity = velocity + force * Time.deltaTime;
		}
	}

	public class Collider : Component {
	}

	public class Collision {
		public GameObject gameObject;
		public Vector3 relativeVelocity;
	}
}
