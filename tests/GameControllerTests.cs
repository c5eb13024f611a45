// Tests of GameController's own rules. The engine's state is shared, so no test runs beside another.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameControllerTests {

	static T Field<T> (object target, string name) {
		return (T)target.GetType ().GetField (name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue (target);
	}

	[Fact]
	public void AddTimeKeepsEachLevelTimeAndTheTotal () {
		Engine.Reset ();
		GameController game = new GameObject ("Game Controller").AddComponent<GameController> ();
		game.addTime (12.5f);
		game.addTime (20f);
		Assert.Equal (new List<float> { 12.5f, 20f }, Field<List<float>> (game, "levelTimes"));
		Assert.Equal (32.5f, Field<float> (game, "totalTime"));
	}
}
