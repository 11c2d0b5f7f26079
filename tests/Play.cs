using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the program as the host does, on the static state of a new process, and keeps what it
/// prints. A test fails where a script threw.
/// </summary>
public abstract class Play : IDisposable
{
	static readonly List<(FieldInfo field, object value)> Statics = typeof(GameManager).Assembly.GetTypes()
		.Where(t => !t.ContainsGenericParameters)
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
		.Where(f => !f.IsInitOnly && !f.IsLiteral)
		.Select(f => (f, f.GetValue(null))).ToList();

	readonly TextWriter console = Console.Out;
	protected readonly StringWriter Log = new StringWriter();

	protected Play()
	{
		Console.SetOut(Log);
		Restart(true);
	}

	/// <summary>Like quitting and starting the program again; the saved prefs stay unless cleared.</summary>
	protected void Restart(bool clearPrefs)
	{
		foreach (GameObject go in Engine.Objects.Where(o => o.transform.parent is null).ToList()) UnityEngine.Object.Destroy(go);
		foreach (var (field, value) in Statics) field.SetValue(null, value);
		if (clearPrefs) PlayerPrefs.DeleteAll();
		Program.Start();
	}

	protected static void Run(params string[] lines)
	{
		foreach (string line in lines) Program.Run(line);
	}

	/// <summary>From the main menu, by its buttons, into a level with a ball, past level 1's help.</summary>
	protected static void IntoLevel(int level, int ball = 1, bool help = false)
	{
		Run("ButtonClickEvents.PlayBtn_Pressed", "LevelSelectionManager.GotoCarSelection " + level);
		for (int i = 1; i < ball; i++) Run("BallSelectionManager.NextBall");
		Run("BallSelectionManager.PlayButtonPressedAtBallSelect", "wait 2.5");
		if (level == 1 && !help) Run("wait 1", "GameManager.Hide_Help", "GameManager.Hide_DragCam");
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static bool Shown(string name) { return GameObject.Find(name) != null; }
	protected static string Label(string name) { return Find(name).GetComponentInChildren<Text>().text; }
	protected static Vector3 At(string name) { return Find(name).transform.position; }

	public void Dispose()
	{
		Console.SetOut(console);
		Assert.DoesNotContain("Exception", Log.ToString());
	}
}
