// The host's scenes, built in code: only the objects that the scripts look up, with their sounds.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {

	/// <summary>
	/// Engine.Frame calls this with the level being loaded; every name other than Intro and Main
	/// Menu, such as E1, M2 or Testbed, gets this same play level.
	/// </summary>
	public static void Build (string level) {
		if (level == "Intro") {
			new GameObject ("Game Controller").AddComponent<GameController> ();
			new GameObject ("Intro").AddComponent<IntroController> ();
			// No components: the intro only needs these found active or not.
			new GameObject ("Canvas_tellalia");
			new GameObject ("Canvas_credits");
		} else if (level == "Main Menu") {
			new GameObject ("Main Camera").AddComponent<Camera> ();
			new GameObject ("Main Menu").AddComponent<MainMenuController> ().menuClickSound = new AudioClip ("menu click");
		} else {
			// Level Geometry sits at the origin with the LevelController; the pieces are its
			// children, but parents carry no position here, so each position below is already in
			// world space.
			Transform geometry = Add ("Level Geometry", null, Vector3.zero).AddComponent<LevelController> ().transform;
			// The player starts here, and a ball out puts it back at (0, 1, -8).
			GameObject startPoint = Add ("Start Point", geometry, new Vector3 (0, 1, -8));
			startPoint.AddComponent<StartPoint> ();
			// A child at the start point's spot, which the StartPoint script is expected to hide.
			Add ("Marker", startPoint.transform, startPoint.transform.position);
			Add ("Goal", geometry, new Vector3 (0, 1, 8)).AddComponent<GoalPoint> ().goalHitSound = new AudioClip ("goal hit");
			Add ("Bounce Pad", geometry, new Vector3 (4, 0, 0)).AddComponent<BouncePad> ().bounce = new AudioClip ("bounce");
			Add ("Bumper", geometry, new Vector3 (0, 1, -4)).AddComponent<Bumper> ().BumperSound = new AudioClip ("bumper");
			Add ("Reverse Gravity", geometry, new Vector3 (-4, 1, 0)).AddComponent<Trigger_ReverseGravity> ();
			Add ("Moving Platform", geometry, new Vector3 (0, 0, 4)).AddComponent<PlatformMover> ();
			Add ("Rotating Platform", geometry, new Vector3 (4, 0, 4)).AddComponent<PlatformRotate> ();

			// The ball is a root object, not under the geometry. Its tag, Rigidbody and Collider
			// are what scripts and tests look for: velocity is read from the body, and the
			// collider is passed with OnTriggerEnter.
			GameObject player = Add ("Player", null, startPoint.transform.position);
			player.tag = "Player";
			player.AddComponent<Rigidbody> ();
			player.AddComponent<Collider> ();
			player.AddComponent<PlayerController> ().ballOut = new AudioClip ("ball out");

			GameObject camera = new GameObject ("Main Camera");
			camera.AddComponent<Camera> ();
			camera.AddComponent<CameraController> ();

			// Children are found by path, as "Game UI/Ball Out"; the Images hold the overlay
			// colour, while the two bare objects only matter as active or not.
			Transform ui = new GameObject ("Game UI").AddComponent<GameUIController> ().transform;
			Add ("Ball Out", ui, Vector3.zero).AddComponent<Image> ();
			Add ("Paused", ui, Vector3.zero).AddComponent<Image> ();
			Add ("Paused Button", ui, Vector3.zero);
			Add ("Recalibrate", ui, Vector3.zero);
		}
	}

	/// <summary>
	/// A null parent leaves the object at the root.
	/// </summary>
	static GameObject Add (string name, Transform parent, Vector3 position) {
		GameObject gameObject = new GameObject (name);
		gameObject.transform.SetParent (parent);
		gameObject.transform.position = position;
		return gameObject;
	}
}
