// One test a job of shared/JOBS.md, then the rules they rest on, run through Scenes.Build and
// Engine.Frame as the example joins them. The engine's state is shared, so no test runs beside another.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class JobTests {
	/// <summary>
	/// xUnit builds a new instance for each test, so each test gets its own empty output.
	/// </summary>
	StringWriter output = new StringWriter ();

	/// <summary>
	/// Reset clears the static engine state an earlier test left behind; the Intro stays pending
	/// until the first Run.
	/// </summary>
	void Begin (bool mobile) {
		Engine.Reset ();
		Console.SetOut (output);
		Application.isMobilePlatform = mobile;
		Engine.buildScene = Scenes.Build;
		Application.LoadLevel ("Intro");
	}

	// The Intro runs into the Main Menu, where a button is clicked.
	GameController Play (string click = "startEasy", bool mobile = false) {
		Begin (mobile);
		// 200 frames just reach the Main Menu, which the intro test shows is loaded by frame 200
		// and not by frame 180.
		Run (200);
		if (click != null) {
			// Send runs two frames: the first loads the pending level and starts its scripts, the
			// second runs them once more.
			Send (click, "Main Menu");
		}
		// Found only because the Game Controller has outlived the level loads.
		return Find ("Game Controller").GetComponent<GameController> ();
	}

	static void Run (int frames) {
		for (int frame = 0; frame < frames; frame++) {
			Engine.Frame ();
		}
	}

	static GameObject Find (string name) {
		return GameObject.Find (name);
	}

	/// <summary>
	/// A missing or inactive object makes the test fail with a null reference.
	/// </summary>
	static void Send (string method, string name, object value = null) {
		Find (name).SendMessage (method, value);
		Run (2);
	}

	static void Enter (string name) {
		Send ("OnTriggerEnter", name, Find ("Player").GetComponent<Collider> ());
	}

	static void Press (string name) {
		Input.Press (name);
		Run (1);
	}

	static float Alpha (string name) {
		return Find ("Game UI/" + name).GetComponent<Image> ().color.a;
	}

	static Vector3 Velocity () {
		return Find ("Player").GetComponent<Rigidbody> ().velocity;
	}

	/// <summary>
	/// Absolute dot product above 0.9999: q and -q are the same rotation, and the tolerance allows
	/// about 1.6 degrees.
	/// </summary>
	static void Turned (Quaternion expected, string name) {
		Quaternion a = Find (name).transform.rotation;
		Assert.True (Math.Abs (a.x * expected.x + a.y * expected.y + a.z * expected.z + a.w * expected.w) > 0.9999f, name + " " + a);
	}

	[Fact]
	public void IntroShowsTheLogoThenTheCreditsThenLoadsTheMenu () {
		Begin (false);
		// Frame 60 shows the logo, frame 120 the credits, frame 180 is still the Intro, frame 200
		// the menu.
		Run (60);
		Assert.NotNull (Find ("Canvas_tellalia"));
		Assert.Null (Find ("Canvas_credits"));
		Run (60);
		Assert.Null (Find ("Canvas_tellalia"));
		Assert.NotNull (Find ("Canvas_credits"));
		Run (60);
		Assert.Equal ("Intro", Application.loadedLevelName);
		Run (20);
		Assert.Equal ("Main Menu", Application.loadedLevelName);
	}

	[Theory]
	[InlineData ("startEasy", "E1")]
	[InlineData ("startMedium", "M1")]
	[InlineData ("startHard", "H1")]
	[InlineData ("startTestBed", "Testbed")]
	[InlineData ("startUniverse", "E1")]
	public void AModeLoadsItsFirstLevel (string click, string level) {
		Play (click);
		Assert.Equal (level, Application.loadedLevelName);
		Assert.Contains ("sound menu click", output.ToString ());
	}

	[Fact]
	public void QuitFromTheMenu () {
		Play (null);
		Send ("quit", "Main Menu");
		Assert.True (Engine.quit);
		// quit is printed straight after the click sound.
		Assert.Contains ("sound menu click\nquit", output.ToString ());
	}

	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void LevelStartClearsTheOverlaysAndKeepsRecalibrateOnMobile (bool mobile) {
		Play ("startEasy", mobile);
		Assert.Equal (0, Alpha ("Ball Out"));
		Assert.Equal (0, Alpha ("Paused"));
		Assert.Null (Find ("Paused Button"));
		Assert.Equal (mobile, Find ("Recalibrate") != null);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void KeyboardAxesTiltTheLevelUpTo35Degrees () {
		Play ();
		Input.SetAxis ("Horizontal", 1);
		Input.SetAxis ("Vertical", 1);
		Run (600);
		// Ten seconds at full axes; the earlier frames tilt toward the same pose, so it has to be
		// held at 35 degrees on both axes.
		Turned (Quaternion.Euler (-35, 0, 35), "Level Geometry");
	}

	[Fact]
	public void MouseTiltsTheLevelWhileSubmitIsHeld () {
		Play ();
		Input.SetAxis ("Horizontal", -1);
		Input.SetAxis ("Submit", 1);
		Input.SetAxis ("Mouse X", 1);
		Input.SetAxis ("Mouse Y", -1);
		Run (600);
		// Horizontal -1 alone would give z -35, the opposite of the last test; +35 shows that the
		// mouse axes replace the keyboard while Submit is held.
		Turned (Quaternion.Euler (35, 0, 35), "Level Geometry");
	}

	[Fact]
	public void AccelerometerTiltsTheLevelUntilRecalibrated () {
		Play ("startEasy", true);
		Input.acceleration = new Vector3 (0.5f, 0, 0);
		Run (600);
		// An acceleration of 0.5 gives half the 35-degree limit. After calibrating, the same
		// acceleration counts as level again.
		Turned (Quaternion.Euler (0, 0, 17.5f), "Level Geometry");
		Send ("calibrateButton", "Game UI");
		Run (600);
		Turned (Quaternion.Euler (0, 0, 0), "Level Geometry");
	}

	[Fact]
	public void PauseStopsTimeAndResumes () {
		Play ();
		Press ("Pause");
		Assert.Equal (0, Time.timeScale);
		Assert.NotNull (Find ("Paused Button"));
		Assert.Equal (1, Alpha ("Paused"));
		Press ("Pause");
		Assert.Equal (1, Time.timeScale);
		Assert.Null (Find ("Paused Button"));
		Assert.Equal (0, Alpha ("Paused"));
		// Pauses a third time, so the button is what resumes.
		Press ("Pause");
		Send ("unpauseButton", "Game UI");
		Assert.Equal (1, Time.timeScale);
		Assert.Null (Find ("Paused Button"));
	}

	[Fact]
	public void BackToTheMenuFromPauseAndPauseAgainInTheNextLevel () {
		Play ();
		Press ("Pause");
		Send ("backToMenuButton", "Game UI");
		Assert.Equal ("Main Menu", Application.loadedLevelName);
		// Leaving from pause puts the time scale back to 1.
		Assert.Equal (1, Time.timeScale);
		Send ("startEasy", "Main Menu");
		Press ("Pause");
		Assert.Equal (0, Time.timeScale);
		Assert.NotNull (Find ("Paused Button"));
	}

	[Fact]
	public void PauseIsIgnoredInTheMenu () {
		Play (null);
		Press ("Pause");
		Assert.Equal (1, Time.timeScale);
	}

	[Theory]
	[InlineData ("startEasy", "E1 E2 E3 Main Menu")]
	[InlineData ("startMedium", "M1 M2 M3 Main Menu")]
	[InlineData ("startHard", "H1 H2 H3 Main Menu")]
	[InlineData ("startUniverse", "E1 E2 E3 M1 M2 M3 H1 H2 H3 Main Menu")]
	[InlineData ("startTestBed", "Testbed Main Menu")]
	public void TheGoalLeadsThroughTheModesLevelsToTheMenu (string click, string levels) {
		Play (click);
		List<string> seen = new List<string> { Application.loadedLevelName };
		// At most 10 goals, so a chain that never reaches the menu still ends; Universe needs 9.
		for (int goal = 0; goal < 10 && Application.loadedLevelName != "Main Menu"; goal++) {
			Enter ("Goal");
			seen.Add (Application.loadedLevelName);
		}
		Assert.Equal (levels, string.Join (" ", seen));
		Assert.Contains ("sound goal hit", output.ToString ());
	}

	[Theory]
	[InlineData (-60, false)]
	[InlineData (60, true)]
	public void BallOutResetsTheBallAndFadesItsOverlay (float y, bool nextLevel) {
		Play ();
		Enter ("Reverse Gravity");
		if (nextLevel) {
			Enter ("Goal");
		}
		Enter ("Bounce Pad");
		Find ("Player").transform.position = new Vector3 (1, y, 1);
		Run (1);
		Assert.Contains ("sound ball out", output.ToString ());
		Assert.Equal (new Vector3 (0, 1, -8), Find ("Player").transform.position);
		Assert.Equal (Vector3.zero, Velocity ());
		Assert.Equal (-9.81f, Physics.gravity.y);
		Run (59);
		Assert.Equal (1, Alpha ("Ball Out"));
		Run (210);
		float faded = Alpha ("Ball Out");
		Assert.True (faded <= 0);
		Run (60);
		Assert.Equal (faded, Alpha ("Ball Out"));
	}

	[Fact]
	public void BouncePadPushesTheBallUp () {
		Play ();
		Enter ("Bounce Pad");
		// Compared to three decimals.
		Assert.Equal (50, Velocity ().y, 3);
		Assert.Contains ("sound bounce", output.ToString ());
	}

	[Fact]
	public void BumperFacesTheBallAndPushesItAway () {
		Play ();
		// The bumper at z -4 faces the ball at z -8, which is -z or yaw 180, so the push is -100
		// along z.
		Turned (Quaternion.Euler (0, 180, 0), "Bumper");
		Enter ("Bumper");
		Assert.Equal (-100, Velocity ().z, 3);
		Assert.Contains ("sound bumper", output.ToString ());
	}

	[Fact]
	public void ReverseGravityFlipsGravityAndKeepsIt () {
		Play ();
		Enter ("Reverse Gravity");
		// Two seconds later gravity is still reversed.
		Run (120);
		Assert.Equal (9.81f, Physics.gravity.y);
	}

	[Fact]
	public void MovingPlatformSlidesFiveUnitsEachWay () {
		Play ();
		Run (498);
		// Compared as F2 strings, so float drift under 0.005 passes.
		Assert.Equal (new Vector3 (5, 0, 4).ToString (), Find ("Moving Platform").transform.position.ToString ());
		Run (1000);
		Assert.Equal (new Vector3 (-5, 0, 4).ToString (), Find ("Moving Platform").transform.position.ToString ());
	}

	[Fact]
	public void RotatingPlatformTurns20DegreesASecond () {
		Play ();
		Quaternion before = Find ("Rotating Platform").transform.rotation;
		Run (60);
		// 60 frames are one second, about the platform's local z.
		Turned (before * Quaternion.Euler (0, 0, 20), "Rotating Platform");
	}

	[Fact]
	public void CameraFollowsAndLooksAtTheBall () {
		Play ();
		Find ("Player").transform.position = new Vector3 (2, 1, 3);
		Run (1);
		// Offset (0, 7.5, 5) from the ball; looking back along -z and down atan(7.5 / 5) = 56.31
		// degrees.
		Assert.Equal (new Vector3 (2, 8.5f, 8), Find ("Main Camera").transform.position);
		Turned (Quaternion.Euler (56.31f, 180, 0), "Main Camera");
	}

	[Fact]
	public void StartPointHidesItsChildren () {
		Play ();
		Assert.NotNull (Find ("Start Point"));
		Assert.Null (Find ("Marker"));
	}

	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void MobileLocksLandscapeAndQuitsOnEscape (bool mobile) {
		Play (null, mobile);
		Press ("Escape");
		Assert.Equal (mobile, output.ToString ().Contains ("orientation LandscapeLeft"));
		// Escape quits only on mobile.
		Assert.Equal (mobile, Engine.quit);
	}

	[Fact]
	public void AddTimeKeepsEachLevelTimeAndTheTotal () {
		GameController game = Play (null);
		game.addTime (12.5f);
		game.addTime (20f);
		Assert.Equal (new List<float> { 12.5f, 20f }, Field<List<float>> (game, "levelTimes"));
		Assert.Equal (32.5f, Field<float> (game, "totalTime"));
	}

	[Fact]
	public void InvalidStateOrDifficultyIndexLogsAndLeavesTheState () {
		GameController game = Play ("startMedium");
		// Index 9 is out of range for both, so difficulty stays Medium: pause still works, and the
		// goal leads from M1 to M2.
		game.setGameState (9);
		game.setGameDifficulty (9);
		Assert.Contains ("setGameState Error", output.ToString ());
		Assert.Contains ("setDifficultyState Error", output.ToString ());
		Press ("Pause");
		Assert.Equal (0, Time.timeScale);
		Press ("Pause");
		Enter ("Goal");
		Assert.Equal ("M2", Application.loadedLevelName);
	}

	static T Field<T> (object target, string name) {
		// Reads a private field by reflection; a renamed field fails with a null reference.
		return (T)target.GetType ().GetField (name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue (target);
	}
}
