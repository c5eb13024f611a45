// Stand-in for the engine's scene objects: GameObject, its Transform and its components.
// Nothing is drawn and no physics runs; scripts and the host move things by setting positions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name { get; set; }

		// That object and its children survive a level load.
		public static void DontDestroyOnLoad (Object target) {
			GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
			gameObject.kept = true;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		internal bool kept;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add (this);
		}

		internal bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal string path {
			get { return transform.parent == null ? name : transform.parent.gameObject.path + "/" + name; }
		}

		// Only objects active themselves and through every parent; the name may be a path such as "Game UI/Ball Out".
		public static GameObject Find (string name) {
			return Engine.objects.FirstOrDefault (o => o.activeInHierarchy && (o.path == name || o.path.EndsWith ("/" + name)));
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		// Calls the method of that name on every component, with the value where it takes one.
		public void SendMessage (string methodName, object value = null) {
			foreach (Component component in components.ToList ()) {
				component.Call (methodName, value);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		public bool CompareTag (string tag) {
			return gameObject.tag == tag;
		}

		// Found by name, private or not, as the engine finds Start, Update and the rest.
		internal void Call (string methodName, object value = null) {
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				method?.Invoke (this, method.GetParameters ().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Throw (e.InnerException);
			}
		}
	}

	public class Transform : Component, IEnumerable {
		// World position and rotation; a parent's are not carried to its children.
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		internal Transform parent { get; private set; }
		List<Transform> children = new List<Transform> ();

		public void SetParent (Transform parent) {
			this.parent?.children.Remove (this);
			this.parent = parent;
			parent?.children.Add (this);
		}

		public IEnumerator GetEnumerator () {
			return children.ToList ().GetEnumerator ();
		}

		// Turns +z toward the target, with up kept.
		public void LookAt (Transform target) {
			Vector3 d = target.position - position;
			float yaw = MathF.Atan2 (d.x, d.z), pitch = MathF.Atan2 (-d.y, MathF.Sqrt (d.x * d.x + d.z * d.z));
			rotation = Quaternion.Euler (pitch / Mathf.Deg2Rad, yaw / Mathf.Deg2Rad, 0);
		}

		// Turns about the local axis.
		public void Rotate (Vector3 axis, float degrees) {
			rotation = rotation * Quaternion.AngleAxis (degrees, axis);
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;
	}

	public class Camera : Component {
		public static Camera main {
			get { return Engine.objects.Where (o => o.activeInHierarchy).Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null); }
		}
	}

	public class Collider : Component {
	}

	public class Rigidbody : Component {
		public Vector3 velocity;

		// One step of a body of mass 1.
		public void AddForce (Vector3 force) {
			velocity = velocity + force * (1f / 60);
		}
	}

	public class AudioClip : Object {
		public AudioClip (string name) {
			this.name = name;
		}
	}
}

namespace UnityEngine.UI {

	public class Image : Component {
		public Color color = new Color (1, 1, 1, 1);
	}
}
