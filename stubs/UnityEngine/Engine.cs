// Stand-in for the engine's frame loop and its static services. No rendering, physics or sound:
// it prints what the device would do. The host builds scenes through Engine.buildScene and drives Engine.Frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public static class Engine {
		public static Action<string> buildScene;
		public static bool quit;
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static string pendingLevel;

		// One frame at 60 a second: a pending level load, then Start, FixedUpdate and Update.
		public static void Frame () {
			if (pendingLevel != null) {
				objects.RemoveAll (o => !Kept (o));
				Application.loadedLevelName = pendingLevel;
				pendingLevel = null;
				Console.WriteLine ("load " + Application.loadedLevelName);
				buildScene (Application.loadedLevelName);
			}
			Time.deltaTime = Time.timeScale / 60;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Behaviours ().Where (b => !b.started)) {
				behaviour.started = true;
				behaviour.Call ("Start");
			}
			foreach (MonoBehaviour behaviour in Behaviours ().Where (b => b.started)) {
				behaviour.Call ("FixedUpdate");
			}
			foreach (MonoBehaviour behaviour in Behaviours ().Where (b => b.started)) {
				behaviour.Call ("Update");
			}
			Input.pressed.Clear ();
		}

		public static void Reset () {
			objects.Clear ();
			pendingLevel = null;
			quit = false;
			Application.loadedLevelName = "";
			Time.time = 0;
			Time.timeScale = 1;
			Physics.gravity = new Vector3 (0, -9.81f, 0);
			Input.axes.Clear ();
			Input.pressed.Clear ();
			Input.acceleration = Vector3.zero;
		}

		static bool Kept (GameObject o) {
			return o.kept || o.transform.parent != null && Kept (o.transform.parent.gameObject);
		}

		// Behaviours of active objects in creation order, each checked as it comes.
		static IEnumerable<MonoBehaviour> Behaviours () {
			return objects.ToList ().SelectMany (o => o.components.OfType<MonoBehaviour> ()).Where (b => b.gameObject.activeInHierarchy);
		}
	}

	public static class Application {
		public static bool isMobilePlatform;
		public static string loadedLevelName { get; internal set; } = "";

		// The level loads at the start of the next frame.
		public static void LoadLevel (string name) {
			Engine.pendingLevel = name;
		}

		public static void Quit () {
			Console.WriteLine ("quit");
			Engine.quit = true;
		}
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public enum KeyCode {
		Escape
	}

	// What the host sets: axes and buttons held, presses that last one frame, the device's acceleration.
	public static class Input {
		public static Vector3 acceleration;
		internal static Dictionary<string, float> axes = new Dictionary<string, float> ();
		internal static HashSet<string> pressed = new HashSet<string> ();

		public static void SetAxis (string name, float value) {
			axes[name] = value;
		}

		public static void Press (string name) {
			pressed.Add (name);
		}

		public static float GetAxis (string name) {
			return axes.GetValueOrDefault (name);
		}

		public static bool GetButton (string name) {
			return GetAxis (name) != 0;
		}

		public static bool GetButtonDown (string name) {
			return pressed.Contains (name);
		}

		public static bool GetKeyDown (KeyCode key) {
			return pressed.Contains (key.ToString ());
		}
	}

	public enum ScreenOrientation {
		LandscapeLeft
	}

	public static class Screen {
		public static ScreenOrientation orientation {
			set { Console.WriteLine ("orientation " + value); }
		}
	}

	public static class Physics {
		public static Vector3 gravity = new Vector3 (0, -9.81f, 0);
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public static class AudioSource {
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) {
			Console.WriteLine ("sound " + clip.name);
		}
	}
}
