/*
 * Drives the game from text commands in place of a player and the engine's loop. Start fills the
 * scene table from Scenes, makes the kept services object and loads the Menu, and then each line
 * of standard input goes to Run until input ends. Run handles the built-in commands (wait, key,
 * swipe, enter, click, show) by setting Input fields and stepping Engine.Frame, or by sending
 * messages to scripts. Any other word of the form Type.Method becomes a reflective call on that
 * MonoBehaviour's active instance. An error in one command is printed, and reading goes on.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: a console host that does the engine's part. It makes the kept service object, loads
/// the Menu, then takes one command a line from standard input until it ends.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null) Run(line);
	}

	public static void Start()
	{
		Scenes.Register();
		Scenes.Services();
		Application.LoadLevel("Menu");
	}

	public static void Run(string line)
	{
		// Splitting into at most two parts keeps spaces inside the argument, so "enter Level 1"
		// gives the command enter and the argument "Level 1".
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		// arg is null on a one-word line, so wait and key then throw while parsing, and the catch
		// below prints the error.
		string arg = words.Length > 1 ? words[1] : null;
		try
		{
			switch (words[0])
			{
				case "wait":
					// Each Engine.Frame stands for 0.02 s, the stub's deltaTime at time scale 1,
					// so "wait 1" runs Math.Round(1 / 0.02) = 50 frames, and a negative time runs
					// none.
					for (int i = (int)Math.Round(float.Parse(arg) / 0.02f); i > 0; i--) Engine.Frame();
					return;
				case "key":
					// The key counts as held for only the next frame.
					Input.PressedKey = Enum.Parse<KeyCode>(arg);
					Engine.Frame();
					return;
				case "swipe":
					// A press in the upper half of the screen, and its release a frame later.
					Input.mousePosition = new Vector3(500, 800, 0);
					Input.MouseDown = true;
					Engine.Frame();
					// The release is shifted along x by the argument, so "swipe -200" ends 200
					// units left of the press.
					Input.mousePosition = new Vector3(500 + float.Parse(arg), 800, 0);
					Input.MouseUp = true;
					Engine.Frame();
					return;
				case "enter":
					// Fakes one trigger contact seen from both sides: the ball tagged Player gets
					// the other object's Collider first, and then that object gets the ball's
					// Collider.
					GameObject ball = GameObject.FindWithTag("Player"), trigger = Find(arg);
					Send(ball, "OnTriggerEnter", trigger.GetComponent<Collider>());
					Send(trigger, "OnTriggerEnter", ball.GetComponent<Collider>());
					return;
				case "click":
					// Every MonoBehaviour on the named active object gets OnMouseDown with no
					// arguments.
					Send(Find(arg), "OnMouseDown");
					return;
				case "show":
					Show();
					return;
			}
			// Anything else must read Type.Method, for example "MenuManager.LvlSel_Come". A type
			// inside a namespace adds more dots, so it can never match.
			string[] call = words[0].Split('.');
			Type type = call.Length == 2 ? typeof(GameManager).Assembly.GetType(call[0]) : null;
			if (type == null || !typeof(MonoBehaviour).IsAssignableFrom(type))
			{
				Console.WriteLine("Unknown command: " + line.Trim());
				return;
			}
			Call(type, call[1], arg);
		}
		catch (Exception e)
		{
			// Invoke wraps whatever the method throws, so the wrapper is unwrapped to print the
			// script's own exception.
			if (e is TargetInvocationException) e = e.InnerException;
			Console.WriteLine("Error in '" + line.Trim() + "': " + e.GetType().Name + ": " + e.Message);
		}
	}

	/// <summary>Calls a public method on the script's active instance, as a button's OnClick does.</summary>
	static void Call(Type type, string name, string arg)
	{
		// Takes the first component whose type is exactly this one on an object that is active in
		// the hierarchy. A subclass does not match, and scripts on hidden panels are skipped.
		Component script = Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).FirstOrDefault(c => c.GetType() == type);
		// Among the public methods with this name, it picks the one whose parameter count is
		// nearest to the count given: one with an argument, none without. Ties go to whichever
		// method GetMethods lists first.
		MethodInfo method = type.GetMethods().Where(m => m.Name == name).OrderBy(m => Math.Abs(m.GetParameters().Length - (arg == null ? 0 : 1))).FirstOrDefault();
		if (script == null || method == null)
		{
			Console.WriteLine(script == null ? "No active " + type.Name : "No method " + type.Name + "." + name);
			return;
		}
		// With no argument, each parameter gets its declared default. With an argument, every
		// parameter gets it, parsed when the parameter is an int and passed as a string otherwise.
		object[] args = method.GetParameters().Select(p => arg == null ? p.DefaultValue : p.ParameterType == typeof(int) ? int.Parse(arg) : (object)arg).ToArray();
		method.Invoke(script, args);
	}

	static GameObject Find(string name)
	{
		// Turns a failed lookup into an exception that Run prints together with the command.
		return GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);
	}

	static void Send(GameObject target, string message, params object[] args)
	{
		// The list is a copy, so a handler that adds or removes components does not break the
		// loop.
		foreach (MonoBehaviour m in target.components.OfType<MonoBehaviour>().ToList()) Engine.Send(m, message, args);
	}

	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevelName + ", time scale " + Time.timeScale);
		// Only root objects start a walk, and every other object is printed under its parent.
		foreach (GameObject root in Engine.Objects.Where(o => o.transform.parent is null).ToList()) Show(root.transform, 1);
		Console.WriteLine("PlayerPrefs");
		// Reads the file that the PlayerPrefs stub writes and shows each "key TAB value" line as
		// key=value. Nothing is listed before the first save.
		if (File.Exists("playerprefs.txt")) foreach (string pref in File.ReadAllLines("playerprefs.txt")) Console.WriteLine("  " + pref.Replace('\t', '='));
	}

	static void Show(Transform t, int depth)
	{
		// An object switched off by itself is left out together with all its children.
		if (!t.gameObject.activeSelf) return;
		StringBuilder s = new StringBuilder(new string(' ', 2 * depth) + t.name);
		if (t.gameObject.tag != "Untagged") s.Append(" [" + t.gameObject.tag + "]");
		// The text comes from a UI Text, or else from a TextMesh. Newlines are escaped so that
		// each object stays on one output line.
		string text = t.GetComponent<Text>()?.text ?? t.GetComponent<TextMesh>()?.text;
		if (text != null) s.Append(" \"" + text.Replace("\n", "\\n") + "\"");
		Renderer renderer = t.GetComponent<Renderer>();
		if (renderer?.material != null) s.Append(" material " + renderer.material.name);
		if ((renderer as SpriteRenderer)?.sprite != null) s.Append(" sprite " + ((SpriteRenderer)renderer).sprite.name);
		AudioSource audio = t.GetComponent<AudioSource>();
		if (audio != null) s.Append(" volume " + audio.volume.ToString("0.##"));
		// The test goes through the stub's ToString, which rounds to two decimals, so an offset of
		// 0.001 prints as 0 and counts as none. It tests the local position but prints the world
		// one.
		if (t.localPosition.ToString() != "(0, 0, 0)") s.Append(" position " + t.position);
		if (t.localEulerAngles.ToString() != "(0, 0, 0)") s.Append(" rotation " + t.localEulerAngles);
		if (t.localScale.ToString() != "(1, 1, 1)") s.Append(" scale " + t.localScale);
		Console.WriteLine(s);
		// Each level down indents two more spaces.
		foreach (Transform child in t) Show(child, depth + 1);
	}
}
