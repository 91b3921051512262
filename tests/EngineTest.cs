using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the player anew, on a PlayerPrefs file of its own, with the example's scenes.
/// </summary>
public abstract class EngineTest
{
	protected EngineTest()
	{
		Environment.SetEnvironmentVariable("BINGO_PLAYERPREFS", Path.GetTempFileName());
		Engine.reset();
		Scenes.register();
		NGUITools.mPlayed.Clear();
		AudioListener.volume = 1;
	}

	/// <summary>
	/// The cells of the card's lines: rows, columns, both diagonals, then corners and centre.
	/// </summary>
	protected static int[][] lines = Enumerable.Range(0, 5).Select(row => Enumerable.Range(row * 5, 5).ToArray())
		.Concat(Enumerable.Range(0, 5).Select(column => Enumerable.Range(0, 5).Select(k => column + k * 5).ToArray()))
		.Append(new[] { 0, 6, 12, 18, 24 }).Append(new[] { 4, 8, 12, 16, 20 }).Append(new[] { 0, 4, 12, 20, 24 }).ToArray();

	/// <summary>
	/// The splash scene's managers, then the game scene's first frame.
	/// </summary>
	protected static void loadGame()
	{
		Application.LoadLevel("SplashScene");
		Application.LoadLevel("GameScene");
		Engine.frame();
	}

	protected static string output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter writer = new StringWriter();
		Console.SetOut(writer);
		try {
			action();
		} finally {
			Console.SetOut(console);
		}
		return writer.ToString();
	}
}
