using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the host does, each time with a new PlayerPrefs file, and drives
/// it with the host's own commands.</summary>
static class Game
{
	public static StringWriter Log;

	public static string NewPrefs()
	{
		return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
	}

	public static void Start(string server = null, string prefs = null)
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs ?? NewPrefs());
		Environment.SetEnvironmentVariable("WWW_SERVER", server);
		// As in a new process: the scripts' session state starts again.
		HighScoresInit.loadedId = false;
		HighScoresInit.lastLeaderboard = -1;
		HighScoresInit.prepis = HighScoresInit.nic = HighScoresInit.nicTemp = false;
		UnityEngine.Random.seed = 7;
		Log = new StringWriter();
		Engine.Output = Log;
		Host.Program.Start();
	}

	/// <summary>Runs the commands and returns the screen print.</summary>
	public static string Run(params string[] commands)
	{
		foreach (string c in commands) Host.Program.Run(c);
		return Engine.Show();
	}

	public const string Play = "click 1000 400", Back = "click 100 680";

	/// <summary>A click on the level's icon in MenuLevels.</summary>
	public static string Story(int story)
	{
		return "click " + (int)(1280 * (0.3f * (story % 3) + 0.2f) - 90) + " " + (100 + 288 * (story / 3));
	}

	/// <summary>A click on the middle of the round's icon in MenuLevelsRounds.</summary>
	public static string Round(int round)
	{
		return "click " + (int)(1280 * (0.133f * (round % 7) + 0.1f)) + " " + (214 + 180 * (round / 7));
	}

	/// <summary>From the menu into the Level scene of that story and round; the seed makes its
	/// opponents leave the player alone for about 2500 frames.</summary>
	public static string Level(int story = 0, int round = 0)
	{
		Run(Play, "frames 2", Story(story), "frames 2");
		UnityEngine.Random.seed = 3;
		return Run(Round(round), "frames 20");
	}

	/// <summary>Asserts that the screen print holds each of the parts.</summary>
	public static void Shows(string print, params string[] parts)
	{
		foreach (string part in parts) Xunit.Assert.Contains(part, print);
	}

	public static int Count(string print, string what)
	{
		int n = 0;
		foreach (string line in print.Split('\n'))
			if (line.Contains(what)) n++;
		return n;
	}
}
