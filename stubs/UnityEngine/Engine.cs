// Stand-in for the Unity engine: the world, the frame loop, messages by name and level loading.
// The host (example/) drives it: it registers level builders, steps frames and sets the input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Each frame lasts exactly 1/60 s before scaling, whatever the wall clock, unlike Unity,
		/// which measures each frame's real duration.
		/// </summary>
		const float frameTime = 1f / 60f;
		internal static List<GameObject> objects = new List<GameObject>();
		static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static List<(Object obj, double at)> doomed = new List<(Object, double)>();
		internal static string pendingLevel;
		internal static bool loading;
		internal static double time;
		static double fixedTime;
		internal static int frame;
		internal static string guiClick;
		public static bool quit;
		/// <summary>What OnGUI drew in the last frame, a line a call.</summary>
		public static List<string> gui = new List<string>();

		public static void RegisterLevel(string name, Action build) { levels[name] = build; }

		/// <summary>Empties the world and puts time, input and the screen back to their start.</summary>
		public static void Reset()
		{
			objects.Clear();
			doomed.Clear();
			gui.Clear();
			pendingLevel = guiClick = null;
			quit = false;
			time = fixedTime = 0;
			frame = 0;
			Time.timeScale = 1f;
			AudioListener.volume = 1f;
			Screen.Reset();
			Input.Reset();
			Application.loadedLevelName = string.Empty;
		}

		/// <summary>Every object loaded, active or not, by name or by a path "root/child".</summary>
		public static GameObject FindAny(string path)
		{
			string[] parts = path.Split('/', 2);
			GameObject root = objects.Find(o => !o.destroyed && o.name == parts[0]);
			if(root == null || parts.Length == 1) return root;
			Transform t = root.transform.Find(parts[1]);
			return t == null ? null : t.gameObject;
		}

		public static IEnumerable<Component> AllComponents()
		{
			foreach(GameObject go in objects.ToArray()) foreach(Component c in go.components.ToArray()) yield return c;
		}

		static bool live(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.active; }

		/// <summary>Sends the message to each behaviour of the frame that is still live.</summary>
		static void callLive(List<MonoBehaviour> running, string method)
		{
			foreach(MonoBehaviour b in running) if(live(b)) Call(b, method, null);
		}

		public static void Step()
		{
			frame++;
			List<MonoBehaviour> running = new List<MonoBehaviour>();
			foreach(Component c in AllComponents()) if(c is MonoBehaviour b && b.awoken && live(b)) running.Add(b);

			foreach(MonoBehaviour b in running)
				if(!b.started && live(b))
				{
					b.started = true;
					if(Call(b, "Start", null) is IEnumerator routine) StartCoroutine(b, routine, null);
				}

			Time.deltaTime = frameTime * Time.timeScale;
			time += Time.deltaTime;
			Time.time = (float)time;
			while(fixedTime + Time.fixedDeltaTime <= time + 1e-6)
			{
				fixedTime += Time.fixedDeltaTime;
				callLive(running, "FixedUpdate");
			}
			callLive(running, "Update");
			foreach(MonoBehaviour b in running)
			{
				foreach(Coroutine c in b.coroutines.ToArray())
					if(!c.done && live(b) && frame >= c.resumeFrame && time + 1e-6 >= c.resumeAt) resume(c);
				b.coroutines.RemoveAll(c => c.done);
			}
			callLive(running, "LateUpdate");

			gui.Clear();
			Event.current = Input.keyEvent();
			callLive(running, "OnGUI");
			guiClick = null;

			foreach(Component c in AllComponents())
			{
				if(c is AudioSource source) source.advance(frameTime);
				if(c is Animation anim) anim.advance(Time.deltaTime);
			}
			Input.EndFrame();

			foreach(var d in doomed.ToArray())
				if(d.at <= time + 1e-6)
				{
					doomed.Remove(d);
					destroyNow(d.obj);
				}
			objects.RemoveAll(o => o.destroyed);
			if(pendingLevel != null) load(pendingLevel);
		}

		static void load(string level)
		{
			pendingLevel = null;
			foreach(GameObject go in objects.ToArray()) if(!rootOf(go).kept) destroyNow(go);
			objects.RemoveAll(o => o.destroyed);
			doomed.Clear();

			loading = true;
			levels[level]();
			loading = false;
			Application.loadedLevelName = level;
			foreach(Component c in AllComponents()) if(c is MonoBehaviour b && b.gameObject.active) Wake(b);
			// OnLevelWasLoaded always receives 0 here, where Unity passes the index of the level
			// just loaded.
			foreach(Component c in AllComponents())
				if(c is MonoBehaviour b && b.gameObject.active) Call(b, "OnLevelWasLoaded", 0);
		}

		static GameObject rootOf(GameObject go)
		{
			while(go.transform.parent != null) go = go.transform.parent.gameObject;
			return go;
		}

		/// <summary>Awake, once, when the behaviour is on an active object; a level being built wakes its objects when it is done.</summary>
		internal static void Wake(MonoBehaviour b)
		{
			if(loading || b.awoken || !b.gameObject.active) return;
			b.awoken = true;
			Call(b, "Awake", null);
		}

		internal static void Disable(MonoBehaviour b)
		{
			if(!b.awoken || !b.enabled) return;
			foreach(Coroutine c in b.coroutines) c.done = true;
			Call(b, "OnDisable", null);
		}

		internal static void Destroy(Object obj, float delay)
		{
			if((object)obj != null) doomed.Add((obj, time + delay));
		}

		/// <summary>
		/// Destroying a behaviour sends it OnDisable but never OnDestroy, which Unity sends as
		/// well.
		/// </summary>
		static void destroyNow(Object obj)
		{
			if(obj.destroyed) return;
			if(obj is GameObject go)
			{
				foreach(Transform child in go.transform.children.ToArray()) destroyNow(child.gameObject);
				foreach(Component c in go.components.ToArray()) destroyNow(c);
				if(go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				go.destroyed = true;
				return;
			}
			Component comp = (Component)obj;
			if(comp is MonoBehaviour b && comp.gameObject.active) Disable(b);
			comp.destroyed = true;
			comp.gameObject.components.Remove(comp);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator routine, string name)
		{
			Coroutine c = new Coroutine { routine = routine, name = name };
			b.coroutines.Add(c);
			resume(c);
			return c;
		}

		static void resume(Coroutine c)
		{
			try
			{
				if(!c.routine.MoveNext())
				{
					c.done = true;
					return;
				}
			}
			catch(Exception e)
			{
				c.done = true;
				report(e, "coroutine " + c.name);
				return;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeFrame = frame + 1;
			c.resumeAt = wait == null ? 0 : time + wait.seconds;
		}

		/// <summary>Calls a method by name, private ones too, with the argument when it takes one.</summary>
		public static object Call(MonoBehaviour b, string method, object arg)
		{
			Type type = b.GetType();
			if(!methods.TryGetValue((type, method), out MethodInfo m))
			{
				for(Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach(MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if(candidate.Name == method && candidate.GetParameters().Length <= 1) m = candidate;
				methods[(type, method)] = m;
			}
			if(m == null) return null;
			try
			{
				return m.Invoke(b, m.GetParameters().Length == 1 ? new[] { arg } : null);
			}
			catch(TargetInvocationException e)
			{
				report(e.InnerException, type.Name + "." + method);
				return null;
			}
		}

		static void report(Exception e, string where)
		{
			string[] trace = (e.StackTrace ?? string.Empty).Split('\n');
			Console.WriteLine("Exception in " + where + ": " + e.GetType().Name + ": " + e.Message + " " + trace[0].Trim());
		}

		public static void Send(GameObject go, string method, object arg)
		{
			if(!go.active) return;
			foreach(Component c in go.components.ToArray()) if(c is MonoBehaviour b) Call(b, method, arg);
		}

		internal static void Broadcast(GameObject go, string method, object arg)
		{
			if(!go.active) return;
			Send(go, method, arg);
			foreach(Transform child in go.transform.children.ToArray()) Broadcast(child.gameObject, method, arg);
		}

		/// <summary>The GUI button with this label is clicked in the next OnGUI.</summary>
		public static void ClickGUI(string label) { guiClick = label; }
	}
}
