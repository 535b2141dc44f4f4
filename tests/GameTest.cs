using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as the start command does: a fresh start with its own PlayerPrefs file, typed
/// commands, and what the game printed.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly string prefs = Path.GetTempFileName();

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
		Console.SetOut(output);
	}

	public void Dispose()
	{
		Environment.SetEnvironmentVariable("PARSE_SERVER_URL", null);
		File.Delete(prefs);
	}

	protected string Printed => output.ToString();

	protected string Start(params string[] args) => Lines(() => Program.Start(args));

	/// <summary>Runs the commands and returns what they printed.</summary>
	protected string Play(params string[] commands) => Lines(() => Array.ForEach(commands, Program.Command));

	protected string Lines(Action action)
	{
		int from = output.ToString().Length;
		action();
		return output.ToString().Substring(from);
	}

	/// <summary>Runs frames until the text is printed (the Parse fetch answers in real time).</summary>
	protected void WaitFor(string text)
	{
		for (int i = 0; i < 500 && !Printed.Contains(text); i++)
		{
			Thread.Sleep(20);
			Engine.Frame();
		}
		Assert.Contains(text, Printed);
	}

	/// <summary>The main menu with the Parse rows fetched, as a player finds it.</summary>
	protected void StartMenu()
	{
		Start();
		WaitFor("[ad] AdMob banner SmartBanner");
	}

	protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

	protected static int Count(string text, string part) => text.Split(part).Length - 1;
}
