// The example: loads the Intro, then reads one command a line (see README) and runs the frames.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Program {

	static void Main (string[] args) {
		// Invariant culture makes float.Parse accept "0.5" and makes the printed times and vectors
		// use a dot whatever the machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.buildScene = Scenes.Build;
		Application.isMobilePlatform = args.Contains ("mobile");
		// LoadLevel only marks the level as pending, so this first Frame is what builds the Intro
		// through Engine.buildScene, which must already be set.
		Application.LoadLevel ("Intro");
		Engine.Frame ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			string[] words = line.Split (' ');
			// Rejoins the words from index on, so names with spaces survive the split: "click quit
			// Main Menu" sends quit to "Main Menu".
			string Rest (int index) {
				return string.Join (" ", words.Skip (index));
			}
			Vector3 At () {
				return new Vector3 (float.Parse (words[1]), float.Parse (words[2]), float.Parse (words[3]));
			}
			switch (words[0]) {
			case "wait":
				// Seconds become frames at 60 a second: "wait 2.5" runs 150 frames, or fewer if a
				// script quits.
				double frames = Math.Round (float.Parse (words[1]) * 60);
				for (int frame = 0; frame < frames && !Engine.quit; frame++) {
					Engine.Frame ();
				}
				Console.WriteLine ($"{Application.loadedLevelName} at {Time.time:F2} s, time scale {Time.timeScale}, gravity {Physics.gravity}");
				break;
			case "press":
				// A press lasts one frame, since Frame clears it at its end, so that frame runs
				// here.
				Input.Press (Rest (1));
				Engine.Frame ();
				break;
			case "axis":
				// An axis stays at its value until set again.
				Input.SetAxis (Rest (2), float.Parse (words[1]));
				break;
			case "tilt":
				Input.acceleration = At ();
				break;
			case "click":
				// Find prints a note and returns null for a missing or inactive object, so the
				// call is skipped.
				Find (Rest (2))?.SendMessage (words[1]);
				break;
			case "enter":
				// The player's collider is the argument, or null if there is no active Player.
				Find (Rest (1))?.SendMessage ("OnTriggerEnter", Find ("Player")?.GetComponent<Collider> ());
				break;
			case "move":
				GameObject moved = Find (Rest (4));
				if (moved != null) {
					moved.transform.position = At ();
				}
				break;
			case "show":
				GameObject shown = Find (Rest (1));
				if (shown != null) {
					Show (shown);
					// Only direct children are shown, not their children.
					foreach (Transform child in shown.transform) {
						Show (child.gameObject);
					}
				}
				break;
			}
		}
	}

	static GameObject Find (string name) {
		GameObject found = GameObject.Find (name);
		if (found == null) {
			Console.WriteLine ("no active object " + name);
		}
		return found;
	}

	static void Show (GameObject shown) {
		Rigidbody body = shown.GetComponent<Rigidbody> ();
		Image image = shown.GetComponent<Image> ();
		Console.WriteLine ($"{shown.name}: {(shown.activeSelf ? "active" : "inactive")}, position {shown.transform.position}, rotation {shown.transform.rotation}"
			+ (body != null ? ", velocity " + body.velocity : "") + (image != null ? ", colour " + image.color : ""));
	}
}
