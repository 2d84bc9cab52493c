/*
 * Drives the game from text commands. Start resets the engine, registers the levels and loads the
 * preloader, and Main then hands each input line to Run. Run turns a line into simulated input,
 * engine messages or a reflective read, then advances frames with Engine.Step. A wait converts
 * seconds to frames at 60 a second. Missing arguments, unknown objects and numbers that don't
 * parse are printed, and the loop goes on.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host: it plays the engine's part. It registers the game's four levels, loads the preloader
/// and runs the player's commands, one a line, until quit, the end of input or Application.Quit.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Start();
		string line;
		while(!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit") Run(line);
	}

	/// <summary>
	/// Empties the world and loads the preloader.
	/// </summary>
	public static void Start()
	{
		Engine.Reset();
		Scenes.Register();
		Application.LoadLevel("SL_preloader");
		Engine.Step();
	}

	/// <summary>
	/// Stops early once Engine.quit is set, so a long wait ends as soon as the game quits.
	/// </summary>
	static void frames(int count)
	{
		for(int i = 0; i < count && !Engine.quit; i++) Engine.Step();
	}

	/// <summary>
	/// Parsed with the invariant culture, so "0.5" means a half in any locale; bad text throws
	/// FormatException, which Run prints.
	/// </summary>
	static float number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Turns a missing object into an ArgumentException, so Run prints "no object X" and doesn't
	/// fail later on a null.
	/// </summary>
	static GameObject find(string name)
	{
		GameObject go = Engine.FindAny(name);
		if(go == null) throw new ArgumentException("no object " + name);
		return go;
	}

	/// <summary>
	/// Runs one command; each ends with at least one frame.
	/// </summary>
	public static void Run(string line)
	{
		// Repeated spaces make no empty words; a blank line returns before any frame is stepped.
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if(w.Length == 0) return;
		try
		{
			switch(w[0])
			{
				// Seconds times 60, rounded, at least one: "wait 0.5" steps 30 frames and "wait 0"
				// steps one. It returns, so no extra frame is added.
				case "wait": frames(Math.Max(1, (int)Math.Round(number(w[1]) * 60))); return;
				// The key is down for exactly one frame and is released before Run's closing
				// frame.
				case "key": Input.Press(w[1]); frames(1); Input.Release(w[1]); break;
				case "hold": Input.Press(w[1]); break;
				case "release": Input.Release(w[1]); break;
				case "scroll": Input.SetAxis("Mouse ScrollWheel", number(w[1])); break;
				case "mouse": Input.SetAxis("Mouse X", number(w[1])); Input.SetAxis("Mouse Y", number(w[2])); break;
				case "click": click(find(w[1])); break;
				// Keeps the label's own spaces: "gui New Game" sends "New Game". A bare "gui"
				// throws ArgumentOutOfRangeException, which is an ArgumentException, so it is
				// printed too.
				case "gui": Engine.ClickGUI(line.Trim().Substring(4).Trim()); break;
				// The trigger message carries the second object's first Collider; if it has none,
				// the IndexOutOfRangeException is printed.
				case "enter": Engine.Send(find(w[1]), "OnTriggerEnter", find(w[2]).GetComponents(typeof(Collider))[0]); break;
				case "exit": Engine.Send(find(w[1]), "OnTriggerExit", find(w[2]).GetComponents(typeof(Collider))[0]); break;
				case "activate": find(w[1]).SetActiveRecursively(true); break;
				case "get": Console.WriteLine(w[1] + " " + w[2] + " = " + get(find(w[1]), w[2])); break;
				case "show": show(); break;
				default: Console.WriteLine("unknown command: " + w[0]); return;
			}
		}
		catch(Exception e) when(e is ArgumentException || e is IndexOutOfRangeException || e is FormatException)
		{
			Console.WriteLine(e.Message);
		}
		frames(1);
	}

	/// <summary>
	/// The pointer enters the object, presses it and leaves, a frame for each.
	/// </summary>
	static void click(GameObject go)
	{
		// With Run's closing frame, a click spans three frames: hover, press, then exit.
		Engine.Send(go, "OnMouseEnter", null);
		Engine.Send(go, "OnMouseOver", null);
		frames(1);
		Engine.Send(go, "OnMouseDown", null);
		frames(1);
		Engine.Send(go, "OnMouseExit", null);
	}

	/// <summary>
	/// Reads "Type.member.member" from a component of the object, or from the object itself.
	/// </summary>
	static string get(GameObject go, string path)
	{
		// "SL_Game.alive" takes the first component whose type or a base type is named SL_Game,
		// then reads its alive. A path that starts with "GameObject" reads from the object itself.
		// A field wins over a property of the same name, and a null partway through prints "null".
		string[] parts = path.Split('.');
		object value = go;
		if(parts[0] != "GameObject")
		{
			value = Array.Find(go.GetComponents(typeof(Component)), c => isA(c.GetType(), parts[0]));
			if(value == null) throw new ArgumentException("no " + parts[0] + " on " + go.name);
		}
		for(int i = 1; i < parts.Length; i++)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;
			Type type = value.GetType();
			FieldInfo field = type.GetField(parts[i], flags);
			PropertyInfo property = field == null ? type.GetProperty(parts[i], flags) : null;
			if(field == null && property == null) throw new ArgumentException("no member " + parts[i] + " on " + type.Name);
			value = field != null ? field.GetValue(value) : property.GetValue(value);
			if(value == null) return "null";
		}
		return Convert.ToString(value, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Compares simple type names only, walking up the base types, so "Collider" also matches a
	/// BoxCollider.
	/// </summary>
	static bool isA(Type type, string name)
	{
		for(; type != null; type = type.BaseType) if(type.Name == name) return true;
		return false;
	}

	/// <summary>
	/// A sound is listed only while it plays, has volume above zero and sits on an active object.
	/// Sources kept at volume 0 or on hidden objects are left out.
	/// </summary>
	static void show()
	{
		Console.WriteLine("level: " + Application.loadedLevelName);
		foreach(string drawn in Engine.gui) Console.WriteLine("  " + drawn);
		List<string> sounds = new List<string>();
		foreach(Component c in Engine.AllComponents())
			if(c is AudioSource source && source.isPlaying && source.volume > 0 && source.gameObject.active) sounds.Add(source.clip.name);
		Console.WriteLine("sounds: " + string.Join(", ", sounds));
		Console.WriteLine(FormattableString.Invariant($"engine: screen {Screen.width}x{Screen.height}, full screen {Screen.fullScreen}, cursor locked {Screen.lockCursor}, texture limit {QualitySettings.masterTextureLimit}, volume {AudioListener.volume}, time scale {Time.timeScale}"));
	}
}
