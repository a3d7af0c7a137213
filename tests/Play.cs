using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one per process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the start's scene and drives it the way the typed commands do.
/// </summary>
internal static class Play
{
	private static string prefs;

	/// <summary>
	/// A new run of the round's scene, with a PlayerPrefs file of its own.
	/// </summary>
	public static void Start(int round)
	{
		prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".prefs");
		Scene.Load(round, prefs, 1);
	}

	/// <summary>
	/// Ends the run as the start does at the end of its input, saving PlayerPrefs, and begins a new
	/// one that reads them.
	/// </summary>
	public static void Restart(int round)
	{
		PlayerPrefs.Save();
		Scene.Load(round, prefs, 1);
	}

	/// <summary>
	/// Starts the round's game: the instructions, then start.
	/// </summary>
	public static void Round(int round)
	{
		Start(round);
		Run("tap instructions; tap start");
	}

	/// <summary>
	/// Starts the round, lets the boss pass by once and opens the task of the button.
	/// </summary>
	public static void Task(int round, int button)
	{
		Round(round);
		Run("wait 11; tap task" + button);
	}

	/// <summary>
	/// Runs commands separated by ';', as typed.
	/// </summary>
	public static void Run(string commands)
	{
		foreach (string line in commands.Split(';'))
		{
			Commands.Run(line);
		}
	}

	public static void Repeat(string commands, int times)
	{
		for (int i = 0; i < times; i++)
		{
			Run(commands);
		}
	}

	public static bool Shown(string name)
	{
		return Host.Find(name) != null;
	}

	public static T Get<T>(string name) where T : Component
	{
		return Host.Find(name).GetComponent<T>();
	}

	public static string Text(string name)
	{
		return Get<tk2dTextMesh>(name).text;
	}

	public static string Sprite(string name)
	{
		return Get<tk2dSprite>(name).GetCurrentSpriteDef().name;
	}

	public static int Points
	{
		get { return int.Parse(Text("points")); }
	}

	/// <summary>
	/// How many logged lines start so.
	/// </summary>
	public static int Count(string start)
	{
		return Host.Output.FindAll(delegate(string line) { return line.StartsWith(start); }).Count;
	}

	public static bool Logged(string start)
	{
		return Count(start) > 0;
	}

	/// <summary>
	/// Seven tasks done as their panels report them, then the eye lashes by touch, and their panel
	/// closed: the round completes.
	/// </summary>
	public static void CompleteRound()
	{
		TaskHandler tasks = Get<BossAnimation>("Boss").taskHandler;
		for (int i = 1; i < 8; i++)
		{
			tasks.CompletedTask(i);
		}
		Run("tap task1; tap lash1; tap lash2; tap lash3; tap lash4; tap lash5; tap close");
	}
}
