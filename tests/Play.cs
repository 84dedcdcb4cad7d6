using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The engine and the scripts keep static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A new run of the example from MainMenu for each test, driven by the example's own commands.</summary>
public abstract class Play
{
	// Taps on the buttons of the 1024x768 layouts.
	protected const string PlayButton = "tap 700 250", MoreGames = "tap 700 360", Rate = "tap 200 600", SoundButton = "tap 700 500";
	protected const string Level1_1 = "tap 100 200", NextPage = "tap 970 380", PreviousPage = "tap 40 380", Back = "tap 100 700";
	protected const string StartButton = "tap 800 690", Pause = "tap 80 90", Home = "tap 450 600", Restart = "tap 100 600";
	/// <summary>Resume on the pause screen, Next on the complete screen, home on the failed screen.</summary>
	protected const string RightButton = "tap 750 600";
	protected static readonly string[] KillAll = { "hit Panther", "hit ChargingBear", "hit ChargingBear", "hit SleepingBear", "hit SleepingBear", "hit WalkingBear", "hit WalkingBear" };

	readonly StringWriter printed = new StringWriter();

	protected Play()
	{
		Console.SetOut(printed);
		Engine.Start(Example.Levels, Example.Build);
	}

	/// <summary>Runs the commands and returns what they printed.</summary>
	protected string Run(params string[] commands)
	{
		printed.GetStringBuilder().Clear();
		foreach (string command in commands)
			Example.Run(command);
		return printed.ToString();
	}

	protected static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Engine.Frame();
	}

	protected static T Script<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	/// <summary>Frame by frame until the steps are seen: each of the clips when it starts, with the patrol stage then, and each change of stage.</summary>
	protected List<string> Patrol(string animal, Func<float> stage, int steps, params string[] clips)
	{
		List<string> seen = new List<string>();
		for (int frame = 0; frame < 3000 && seen.Count < steps; frame++)
		{
			float before = stage();
			string shown = Run("wait 0");
			foreach (string clip in clips)
				if (shown.Contains(animal + ": " + clip))
					seen.Add(clip + " at " + before);
			if (stage() != before)
				seen.Add("to " + stage());
		}
		return seen;
	}
}
