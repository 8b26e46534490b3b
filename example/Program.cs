// Plays the engine's part for the scripts: makes a scene's objects, runs frames, feeds clicks and
// keys from the command line.
// Usage: Example [--lang LANGUAGE] SCENE ACTION...
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

static class Program
{
	// The objects made for the current scene; others, such as the GAAndroidManager object, stay.
	static readonly List<GameObject> scene = new List<GameObject>();

	/// <summary>
	/// Platform and language are set before the first scene loads, because scripts read them from
	/// Application. Each remaining argument is one frame. A LoadLevel or Quit asked for during a
	/// frame is acted on only after that frame. Main returns 1 for an unknown language, a missing
	/// scene or an unknown first scene.
	/// </summary>
	static int Main(string[] args)
	{
		Application.platform = RuntimePlatform.Android;
		int first = 0;
		// --lang counts only as the first argument and only when a value follows it. For example,
		// "--lang Russian MainScene" sets first to 2, so the scene is args[2].
		if (args.Length > 1 && args[0] == "--lang")
		{
			if (!Enum.IsDefined(typeof(SystemLanguage), args[1]))
			{
				Console.WriteLine("Unknown language: " + args[1]);
				return 1;
			}
			Application.systemLanguage = Enum.Parse<SystemLanguage>(args[1]);
			first = 2;
		}
		if (first >= args.Length)
		{
			Console.WriteLine("Usage: Example [--lang LANGUAGE] SCENE ACTION...");
			return 1;
		}
		if (!Load(args[first]))
			return 1;

		foreach (string action in args.Skip(first + 1))
		{
			Frame(action);
			// Cleared before Load, so one request causes one load. A later unknown level only
			// prints a line, and the current scene stays.
			if (Application.levelAsked != null)
			{
				string level = Application.levelAsked;
				Application.levelAsked = null;
				Load(level);
			}
			if (Application.quitAsked)
				break;
		}
		// Sent to every active object, including when the loop ended on a Quit request.
		Send("OnApplicationQuit");
		return 0;
	}

	// Each scene's objects, made in code as the scene would hold them.
	static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>
	{
		["GAAndroidTestScene"] = () =>
		{
			GameObject screen = Make("GAAndroidUIManager");
			screen.AddComponent<GAAndroidUIManager>();
			screen.AddComponent<GAAndroidEventListener>();
		},
		["GAWebTestScene"] = () => Make("GAAndroidUIManagerWeb").AddComponent<GAAndroidUIManagerWeb>(),
		["MainScene"] = () =>
		{
			// Each public field of GAObj gets a new object named after that field. They are all
			// made before Load sends Start.
			GAObj ga = new GAObj();
			Make("mainScript").AddComponent<mainScript>().ga = ga;
			foreach (var field in typeof(GAObj).GetFields())
				field.SetValue(ga, Make(field.Name));
		},
	};

	/// <summary>
	/// An unknown level returns false before anything is torn down. The old scene's objects are
	/// deactivated, so their components get OnDisable, and they are removed from live. Objects made
	/// elsewhere stay live and get Start again.
	/// </summary>
	static bool Load(string level)
	{
		if (!scenes.ContainsKey(level))
		{
			Console.WriteLine(level + " is not in this build");
			return false;
		}
		foreach (GameObject old in scene)
		{
			old.SetActiveRecursively(false);
			GameObject.live.Remove(old);
		}
		scene.Clear();

		scenes[level]();
		Send("Start");
		Send("OnApplicationFocus", true);

		Layout();
		Console.WriteLine("Active objects: " + string.Join(", ", GameObject.live.Where(o => o.activeSelf).Select(o => o.name)));
		foreach (var button in GUI.drawn)
			Console.WriteLine("Button " + button.Key + " " + button.Value);
		return true;
	}

	static GameObject Make(string name)
	{
		GameObject made = new GameObject(name);
		scene.Add(made);
		return made;
	}

	static void Frame(string action)
	{
		// For "GAAndroidManager.onSomething=hello", equals is 28 and dot is the last '.' before
		// it, 16. That gives object "GAAndroidManager", method "onSomething" and value "hello". A
		// value after '=' may contain dots. A dot at index 0 falls through to the other cases.
		int equals = action.IndexOf('=');
		int dot = equals < 0 ? -1 : action.LastIndexOf('.', equals);
		if (dot > 0)
		{
			// Find matches only active objects.
			GameObject target = GameObject.Find(action.Substring(0, dot));
			if (target == null)
				Console.WriteLine("No object " + action.Substring(0, dot));
			else
				target.SendMessage(action.Substring(dot + 1, equals - dot - 1), action.Substring(equals + 1));
		}
		else if (action == "pause" || action == "resume")
		{
			Send("OnApplicationPause", action == "pause");
			Send("OnApplicationFocus", action == "resume");
		}
		else if (Enum.IsDefined(typeof(KeyCode), action))
		{
			// The key counts as held for one Update and one OnGUI, then it is released.
			Input.held = Enum.Parse<KeyCode>(action);
			Send("Update");
			Send("OnGUI");
			Input.held = null;
		}
		else
		{
			// Layout gives the current rects, and the click goes to the centre: Rect(5, 5, 150,
			// 20) is clicked at (80, 15). The default pair has a null Key, which marks "not
			// found". If labels repeat, the first button drawn is clicked.
			Layout();
			var button = GUI.drawn.FirstOrDefault(b => b.Key == action);
			if (button.Key == null)
			{
				Console.WriteLine("No button " + action + "; the screen has: " + string.Join(", ", GUI.drawn.Select(b => b.Key)));
				return;
			}
			GUI.clickX = button.Value.x + button.Value.width / 2;
			GUI.clickY = button.Value.y + button.Value.height / 2;
			Send("Update");
			Send("OnGUI");
			// With null coordinates, every comparison in Button is false, so no button fires
			// outside a click.
			GUI.clickX = GUI.clickY = null;
		}
	}

	// Runs OnGUI once with no click, so that GUI.drawn holds the buttons on the screen.
	static void Layout()
	{
		// Button appends on every call, so without this the rects from earlier passes would
		// remain.
		GUI.drawn.Clear();
		Send("OnGUI");
	}

	static void Send(string message, object value = null)
	{
		// The list is copied first, so handlers can make or remove objects. An object deactivated
		// by an earlier handler in this pass still gets the message.
		foreach (GameObject active in GameObject.live.Where(o => o.activeSelf).ToList())
			active.SendMessage(message, value);
	}
}
