using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The start: builds the scene of the round given as the first argument (1, 2 or 3; 1 if none),
/// starts it, then plays it from the commands on standard input (see Commands) and prints what the
/// game logs. PlayerPrefs are kept in
/// playerprefs.txt in the working directory and saved at the end of input.
/// </summary>
public static class Program
{
	private static List<string> recent = new List<string>();
	private static int repeats;

	public static void Main(string[] args)
	{
		int round = args.Length > 0 ? int.Parse(args[0]) : 1;
		Host.Echo = Print;
		Scene.Load(round, "playerprefs.txt", 1);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Flush();
			if (Console.IsInputRedirected)
			{
				Console.WriteLine("> " + line);
			}
			Commands.Run(line);
		}
		Flush();
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Within a command, a line that is one of the last four printed is counted, not printed, so
	/// that what the game logs each frame shows once.
	/// </summary>
	private static void Print(string line)
	{
		if (recent.Contains(line))
		{
			repeats++;
			return;
		}
		if (repeats > 0)
		{
			Console.WriteLine("  (" + repeats + " repeated lines)");
			repeats = 0;
		}
		Console.WriteLine(line);
		recent.Add(line);
		if (recent.Count > 4)
		{
			recent.RemoveAt(0);
		}
	}

	private static void Flush()
	{
		if (repeats > 0)
		{
			Console.WriteLine("  (" + repeats + " repeated lines)");
		}
		repeats = 0;
		recent.Clear();
	}
}
