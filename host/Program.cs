// The player's part: starts the game at "Logo", pumps frames and reads typed commands from standard input.
using System;
using System.IO;
using System.Text;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Reads the flags, sets the data and cache paths and, unless a server was given, starts a
	/// GameServer of its own. It then registers and starts the scenes and runs typed commands until
	/// input ends, a quit is requested or "quit" is typed. It returns 0.
	/// </summary>
	public static int Main(string[] args)
	{
		string data = Path.Combine(Path.GetTempPath(), "game-data"), server = null;
		// Flags are read in pairs, so a trailing flag without a value is ignored, and an unknown
		// flag is skipped together with its value. A non-numeric --seed makes int.Parse throw
		// outside any catch.
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--data") data = args[i + 1];
			else if (args[i] == "--server") server = args[i + 1];
			else if (args[i] == "--seed") Engine.Seed = int.Parse(args[i + 1]);
		}
		Engine.DataPath = data;
		Engine.CachePath = Path.Combine(data, "cache");
		GameServer own = null;
		// Only a server started here is stopped at the end; a --server URL is used as given.
		if (server == null)
		{
			own = new GameServer();
			own.Start();
			server = own.Url;
		}
		Scenes.Register(server);
		Scenes.Start();
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			// Blank lines and lines starting with # are skipped without being echoed; every other
			// line is echoed after "> " before it runs.
			if (line.Length == 0 || line.StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			if (line == "quit") break;
			// An exception from a command is printed, and the loop goes on to the next line.
			try { Console.Write(Commands.Run(line)); }
			catch (Exception e) { Console.WriteLine("error: " + e.Message); }
		}
		if (own != null) own.Stop();
		return 0;
	}
}

// The typed commands: wait, tap, hold, type, show.
public static class Commands
{
	public static string Run(string line)
	{
		// The split makes at most three parts, so a typed text keeps its inner spaces: "type A/B
		// hello world" gives ["type", "A/B", "hello world"]. A missing argument throws, and Main
		// prints the error.
		string[] w = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		switch (w[0])
		{
			// The invariant culture makes "0.5" parse the same under any locale.
			case "wait": Engine.Run(float.Parse(w[1], System.Globalization.CultureInfo.InvariantCulture)); return "";
			case "tap": Tap(Find(w[1])); return "";
			// A hold sends press and release with the given time run between them, but no OnClick.
			case "hold":
				GameObject held = Find(w[1]);
				held.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
				Engine.Run(float.Parse(w[2], System.Globalization.CultureInfo.InvariantCulture));
				held.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
				Engine.Frame();
				return "";
			case "type": Find(w[1]).GetComponent<UIInput>().value = w.Length > 2 ? w[2] : ""; Engine.Frame(); return "";
			case "show": return Show(w.Length > 1 ? w[1] : null);
		}
		return "unknown command: " + w[0] + "\n";
	}

	/// <summary>
	/// The press, click and release are sent as messages, then one frame runs so the game reacts.
	/// An object without a handler is passed over silently.
	/// </summary>
	public static void Tap(GameObject go)
	{
		go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		Engine.Frame();
	}

	// An active object by its path of names from a root, e.g. "Main/CharacterTab"; see Child for "Name#k".
	public static GameObject Find(string path)
	{
		// The first name picks a root and the rest are walked through Child. A matching root that
		// is inactive, or whose path breaks, is skipped for the next one with that name.
		string[] names = path.Split('/');
		foreach (GameObject root in Engine.Roots)
		{
			if (root.name != names[0] || !root.activeSelf) continue;
			Transform t = root.transform;
			for (int i = 1; t != null && i < names.Length; i++) t = Child(t, names[i]);
			if (t != null) return t.gameObject;
		}
		throw new Exception("no active object at " + path);
	}

	// "Name" is the first active child of that name, "Name#k" the k-th (from 0).
	static Transform Child(Transform t, string name)
	{
		// Worked through for "Cell#2": hash = 4, k = 2 and name = "Cell", so the third active
		// child named Cell is returned. Because of short-circuiting, k drops only on a matching
		// active child.
		int hash = name.LastIndexOf('#'), k = hash < 0 ? 0 : int.Parse(name.Substring(hash + 1));
		if (hash >= 0) name = name.Substring(0, hash);
		for (int i = 0; i < t.childCount; i++)
			if (t.GetChild(i).name == name && t.GetChild(i).gameObject.activeSelf && k-- == 0) return t.GetChild(i);
		return null;
	}

	// The screen: active objects with their labels and sprites.
	public static string Show(string path)
	{
		StringBuilder sb = new StringBuilder();
		if (path != null) Print(Find(path).transform, 0, sb);
		else foreach (GameObject root in Engine.Roots) if (root.activeSelf) Print(root.transform, 0, sb);
		return sb.ToString();
	}

	// Prints a node when it, or something below it, has a label text or a sprite.
	static bool Print(Transform t, int depth, StringBuilder sb)
	{
		// Each node's line is built apart from the others and kept only if it or a descendant
		// shows something. Newlines in label text are escaped so each node stays on one line.
		StringBuilder own = new StringBuilder();
		own.Append(' ', depth * 2).Append(t.name);
		UILabel label = t.GetComponent<UILabel>();
		UISprite sprite = t.GetComponent<UISprite>();
		bool shown = false;
		if (label != null && !string.IsNullOrEmpty(label.text)) { own.Append("  \"").Append(label.text.Replace("\n", "\\n")).Append('"'); shown = true; }
		if (sprite != null && !string.IsNullOrEmpty(sprite.spriteName)) { own.Append("  [").Append(sprite.spriteName).Append(']'); shown = true; }
		own.Append('\n');
		StringBuilder below = new StringBuilder();
		for (int i = 0; i < t.childCount; i++)
			if (t.GetChild(i).gameObject.activeSelf && Print(t.GetChild(i), depth + 1, below)) shown = true;
		if (shown) sb.Append(own).Append(below);
		return shown;
	}
}
