// Stand-in for Unity's engine (UnityEngine): objects, components, behaviours and the player loop
// that sends them their messages. Unity does not run here; only what the game calls is written.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		string ownName;
		public virtual string name { get { return ownName; } set { ownName = value; } }
		internal virtual bool alive { get { return true; } }

		public static implicit operator bool(Object exists) {
			return !ReferenceEquals(exists, null) && exists.alive;
		}

		/// <summary>
		/// Clones a GameObject with its components, named as Unity names clones; the clone joins the
		/// scene and gets Awake and Start on the next frame.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object {
			GameObject source = original as GameObject;
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.SetActive(source.activeSelf);
			copy.transform.position = source.transform.position;
			copy.transform.rotation = source.transform.rotation;
			foreach (Component part in source.GetComponents<Component>().Where(c => !(c is Transform))) {
				Component clone = part.Copy();
				clone.gameObject = copy;
				if (clone is MonoBehaviour behaviour) {
					behaviour.awoken = behaviour.started = false;
				}
				copy.components.Add(clone);
			}
			return copy as T;
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			T copy = Instantiate(original);
			(copy as GameObject).transform.position = position;
			(copy as GameObject).transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Removes a GameObject and its children from the scene.
		/// </summary>
		public static void Destroy(Object target) {
			Transform gone = (target as GameObject).transform;
			foreach (GameObject o in Engine.objects.Where(o => o.transform.IsChildOf(gone)).ToList()) {
				o.destroyed = true;
				Engine.objects.Remove(o);
			}
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		internal override bool alive { get { return !destroyed; } }
		public bool activeInHierarchy {
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new() {
			T part = new T { gameObject = this };
			components.Add(part);
			return part;
		}

		public T GetComponent<T>() {
			return GetComponents<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() {
			return components.OfType<T>().ToArray();
		}

		/// <summary>
		/// The first active object with the tag, or null.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) {
			return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		internal override bool alive { get { return gameObject.alive; } }

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		internal Component Copy() {
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public static void print(object message) {
			Console.WriteLine(message);
		}

		public void Invoke(string methodName, float time) {
			Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Engine.now + time, rate = -1 });
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Engine.now + time, rate = repeatRate });
		}

		/// <summary>
		/// Stops this behaviour's own pending invokes.
		/// </summary>
		public void CancelInvoke() {
			Engine.invokes.RemoveAll(i => i.owner == this);
		}
	}

	/// <summary>
	/// Not Unity's API: the player loop. The example builds a scene's objects, then calls Frame once
	/// a frame; messages go by name to private methods too, as Unity's do.
	/// </summary>
	public static class Engine {
		internal class Invocation {
			public MonoBehaviour owner;
			public string method;
			public double due;
			public float rate;
		}

		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		/// <summary>Scaled time since the start, which Invoke counts on.</summary>
		internal static double now;

		public static void Frame() {
			now += Time.deltaTime;
			Input.BeginFrame();
			// Awake once when the object is first active, even where the behaviour is disabled; an
			// Awake that activates other objects wakes them in the same frame.
			bool woke = true;
			while (woke) {
				woke = false;
				foreach (MonoBehaviour behaviour in Active().Where(b => !b.awoken)) {
					behaviour.awoken = woke = true;
					Send(behaviour, "Awake");
				}
			}
			foreach (MonoBehaviour behaviour in Active().Where(b => b.enabled && !b.started)) {
				behaviour.started = true;
				Send(behaviour, "Start");
			}
			SendAll("Update");
			foreach (Invocation invocation in invokes.ToList()) {
				if (!invocation.owner || !invokes.Contains(invocation) || now < invocation.due - 1e-6) {
					continue;
				}
				if (invocation.rate < 0) {
					invokes.Remove(invocation);
				} else {
					invocation.due += invocation.rate;
				}
				Send(invocation.owner, invocation.method);
			}
			foreach (Rigidbody body in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Rigidbody>()).ToList()) {
				body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
			}
			SendAll("LateUpdate");
			SendAll("OnGUI");
			Input.EndFrame();
		}

		/// <summary>
		/// Sends a message to every behaviour of an active object, enabled or not, as contacts and
		/// triggers are; the example's clicks go the same way.
		/// </summary>
		public static void Send(GameObject target, string message, params object[] args) {
			foreach (MonoBehaviour behaviour in target.GetComponents<MonoBehaviour>()) {
				if (target.activeInHierarchy) {
					Send(behaviour, message, args);
				}
			}
		}

		/// <summary>
		/// Destroys the whole scene, before the example builds the next one.
		/// </summary>
		public static void Clear() {
			foreach (GameObject o in objects) {
				o.destroyed = true;
			}
			objects.Clear();
			invokes.Clear();
		}

		static IEnumerable<MonoBehaviour> Active() {
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
		}

		static void SendAll(string message) {
			foreach (MonoBehaviour behaviour in Active()) {
				if (behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy) {
					Send(behaviour, message);
				}
			}
		}

		/// <summary>
		/// An exception in a script is printed and play goes on, as in Unity's player.
		/// </summary>
		static void Send(MonoBehaviour behaviour, string message, params object[] args) {
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				method?.Invoke(behaviour, method.GetParameters().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
		}
	}
}
