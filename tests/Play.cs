using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the example's host with a player's commands; each test starts from a reset world and a
/// PlayerPrefs file of its own.
/// </summary>
public static class Play
{
	public static void NewPrefs()
	{
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
	}

	public static string Fresh(params string[] commands)
	{
		NewPrefs();
		return Restart(commands);
	}

	/// <summary>
	/// Starts the game again with the same PlayerPrefs file.
	/// </summary>
	public static string Restart(params string[] commands)
	{
		Program.Start();
		return Run(commands);
	}

	/// <summary>
	/// Runs the commands and returns what they printed; no script may throw.
	/// </summary>
	public static string Run(params string[] commands)
	{
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try
		{
			foreach(string command in commands) Program.Run(command);
		}
		finally
		{
			Console.SetOut(console);
		}
		Assert.DoesNotContain("Exception", output.ToString());
		return output.ToString();
	}

	/// <summary>
	/// From the start, through the menu's new game and the intro, into the level.
	/// </summary>
	public static string Enter(string difficulty, params string[] commands)
	{
		Restart("wait 1.5", "click tab_newGame", "click NG_" + difficulty, "wait 9");
		Assert.Equal("slender_clone", Application.loadedLevelName);
		return Run(commands);
	}

	public static string Level(string difficulty, params string[] commands)
	{
		NewPrefs();
		return Enter(difficulty, commands);
	}

	/// <summary>
	/// Activates the first page and picks that many, each page activating the next.
	/// </summary>
	public static string Pages(int count)
	{
		string[] commands = new string[count + 1];
		commands[0] = "activate page1";
		for(int i = 1; i <= count; i++) commands[i] = "key E";
		return Run(commands);
	}

	public static GameObject Find(string name)
	{
		return Engine.FindAny(name);
	}

	public static T Get<T>(string name) where T : Component
	{
		return Find(name).GetComponent<T>();
	}

	public static string Text(string name)
	{
		return Get<TextMesh>(name).text;
	}

	public static string Texture(string name)
	{
		return Get<Renderer>(name).material.mainTexture.name;
	}
}
