// Stand-in for the Unity engine: application, screen, time, input, GUI, saved preferences and logging.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) {}
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) {}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Application
	{
		public static string loadedLevelName = string.Empty;
		public static int targetFrameRate;
		/// <summary>Loads the level at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		/// <summary>
		/// Only raises Engine.quit, and frames keep running while the host steps them, whereas
		/// Unity ends the player.
		/// </summary>
		public static void Quit() { Engine.quit = true; }
		/// <summary>
		/// Prints the address to the console instead of opening a browser as Unity does.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("open " + url); }
	}

	public static class Screen
	{
		public static int width, height;
		public static bool fullScreen, lockCursor, showCursor;

		/// <summary>
		/// Takes effect at once, while Unity applies a resolution switch only when the current
		/// frame ends.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}

		internal static void Reset()
		{
			SetResolution(1280, 720, true);
			lockCursor = false;
			showCursor = true;
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime;
		public static float time;
		public static float fixedDeltaTime = 0.02f;
	}

	public static class QualitySettings
	{
		public static int masterTextureLimit;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, Pause,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow, DownArrow, RightArrow, LeftArrow,
		RightShift, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt, Mouse0, Mouse1, Mouse2
	}

	public class Event
	{
		public static Event current;
		public bool isKey;
		public KeyCode keyCode;
	}

	/// <summary>The host sets what is held, what goes down and up this frame, and the axes for one frame.</summary>
	public static class Input
	{
		static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKey(KeyCode key) { return held.Contains(key.ToString()); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key.ToString()); }
		public static bool GetButtonUp(string button) { return up.Contains(button); }
		public static float GetAxis(string axis) { return axes.TryGetValue(axis, out float v) ? v : 0f; }

		public static void Press(string key) { held.Add(key); down.Add(key); }
		public static void Release(string key) { if(held.Remove(key)) up.Add(key); }
		public static void SetAxis(string axis, float value) { axes[axis] = value; }

		/// <summary>
		/// One event per frame, built from the keys pressed this frame; Unity calls OnGUI once per
		/// event, including layout and repaint passes.
		/// </summary>
		internal static Event keyEvent()
		{
			Event e = new Event();
			foreach(string key in down) e.isKey |= Enum.TryParse(key, out e.keyCode);
			return e;
		}

		internal static void EndFrame()
		{
			down.Clear();
			up.Clear();
			axes.Clear();
		}

		internal static void Reset()
		{
			held.Clear();
			EndFrame();
		}
	}

	/// <summary>Records what is drawn as lines of text; a button is clicked when the host names its label.</summary>
	public static class GUI
	{
		public static GUISkin skin;
		public static Color color = Color.white;
		public static void Label(Rect position, string text) { Engine.gui.Add(text); }
		public static void DrawTexture(Rect position, Texture image) { Engine.gui.Add("[" + image.name + " " + color.a.ToString("0.00", CultureInfo.InvariantCulture) + "]"); }
	}

	public static class GUILayout
	{
		public static void BeginArea(Rect area) {}
		public static void EndArea() {}
		public static void BeginHorizontal() {}
		public static void EndHorizontal() {}
		public static void FlexibleSpace() {}
		public static void Space(float pixels) {}

		public static bool Button(string text)
		{
			Engine.gui.Add("[" + text + "]");
			if(Engine.guiClick != text) return false;
			Engine.guiClick = null;
			return true;
		}
	}

	/// <summary>Kept in a plain text file, a key a line: name, type (i, f, s) and value, tab-separated.</summary>
	public static class PlayerPrefs
	{
		public static string path = "PlayerPrefs.txt";
		static Dictionary<string, object> values;
		static string loadedPath;

		static Dictionary<string, object> data
		{
			get
			{
				if(values != null && loadedPath == path) return values;
				values = new Dictionary<string, object>();
				loadedPath = path;
				if(File.Exists(path))
					foreach(string line in File.ReadAllLines(path))
					{
						string[] p = line.Split('\t', 3);
						values[p[0]] = p[1] == "i" ? int.Parse(p[2]) : p[1] == "f" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
					}
				return values;
			}
		}

		static void set(string key, object value)
		{
			if(value == null) data.Remove(key);
			else data[key] = value;
			File.WriteAllLines(path, data.Select(kv => kv.Key + "\t" + (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
		}

		public static void SetInt(string key, int value) { set(key, value); }
		public static void SetFloat(string key, float value) { set(key, value); }
		public static void SetString(string key, string value) { set(key, value); }
		public static int GetInt(string key) { return data.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static float GetFloat(string key) { return data.TryGetValue(key, out object v) && v is float f ? f : 0f; }
		public static string GetString(string key) { return data.TryGetValue(key, out object v) && v is string s ? s : string.Empty; }
		public static bool HasKey(string key) { return data.ContainsKey(key); }
		public static void DeleteKey(string key) { set(key, null); }

		public static void DeleteAll()
		{
			data.Clear();
			File.WriteAllLines(path, new string[0]);
		}
	}
}
