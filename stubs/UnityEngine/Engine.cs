// Stand-in for the Unity player: the frame loop (Awake, Start, physics, Update, coroutines, LateUpdate,
// OnGUI) driven by typed commands, and the text screen that `show` prints.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine { public MonoBehaviour owner; public IEnumerator steps; public object waitFor; public int frame; }
		static List<Routine> routines = new List<Routine>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static bool quitting, ended;

		public static void Log(string line) { Console.WriteLine(line); }

		static List<MonoBehaviour> behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject g in GameObject.all.ToArray())
				if (g.active) foreach (Component c in g.components.ToArray()) if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
			return list;
		}

		// Calls the named method of a script, if it has one; an exception is printed and the game goes on, as in Unity.
		internal static bool Call(MonoBehaviour target, string name, params object[] args)
		{
			(Type, string) key = (target.GetType(), name);
			if (!methods.TryGetValue(key, out MethodInfo m))
				methods[key] = m = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return false;
			try { m.Invoke(target, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Log("exception in " + target.GetType().Name + "." + name + ": " + e.InnerException); }
			return true;
		}

		// Calls the named method on every script of the object; true when one of them has it.
		internal static bool Notify(GameObject g, string name, params object[] args)
		{
			bool received = false;
			foreach (Component c in g.components.ToArray()) if (c is MonoBehaviour && Call((MonoBehaviour)c, name, args)) received = true;
			return received;
		}

		internal static void Awake(GameObject g)
		{
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour && !((MonoBehaviour)c).awoken) { ((MonoBehaviour)c).awoken = true; Call((MonoBehaviour)c, "Awake"); }
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			Routine r = new Routine { owner = owner, steps = steps };
			step(r);
			return new Coroutine();
		}

		static void step(Routine r)
		{
			r.frame = Time.frameCount;
			bool more;
			try { more = r.steps.MoveNext(); }
			catch (Exception e) { Log("exception in coroutine of " + r.owner.GetType().Name + ": " + e); more = false; }
			routines.Remove(r);
			if (!more) return;
			r.waitFor = r.steps.Current;
			if (r.waitFor is WaitForSeconds) ((WaitForSeconds)r.waitFor).until = Time.time + ((WaitForSeconds)r.waitFor).seconds;
			routines.Add(r);
		}

		static bool ready(object waitFor)
		{
			if (waitFor is WaitForSeconds) return Time.time >= ((WaitForSeconds)waitFor).until;
			if (waitFor is WWW) return ((WWW)waitFor).ready();
			return true;
		}

		static void frame()
		{
			Time.advance();
			foreach (MonoBehaviour b in behaviours())
				if (!b.started) { b.started = true; Call(b, "Start"); }
			if (Time.deltaTime > 0) Physics.Step(Time.deltaTime);
			foreach (MonoBehaviour b in behaviours()) Call(b, "Update");
			// A routine whose object is inactive waits here and resumes once the object is active
			// again; Unity instead stops the coroutines of a deactivated object.
			foreach (Routine r in routines.ToArray())
				if (r.frame < Time.frameCount && r.owner.gameObject.active && ready(r.waitFor)) step(r);
			foreach (MonoBehaviour b in behaviours()) Call(b, "LateUpdate");
			GUI.BeginFrame();
			// OnGUI runs once a frame here, whereas Unity calls it several times a frame, at least
			// for layout and repaint.
			foreach (MonoBehaviour b in behaviours()) Call(b, "OnGUI");
			Input.endFrame();
			if (quitting)
			{
				foreach (MonoBehaviour b in behaviours()) Call(b, "OnApplicationQuit");
				ended = true;
			}
		}

		static void show()
		{
			frame();
			Log("--- screen at " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " s ---");
			foreach (string line in GUI.drawn) Log(line);
			Camera cam = Camera.main;
			foreach (GameObject g in GameObject.all)
			{
				if (!g.active || g.tag == "Untagged" || g.tag == "MainCamera") continue;
				Vector3 p = cam.WorldToScreenPoint(g.transform.position);
				Vector3 s = g.transform.localScale * cam.pixelsPerUnit;
				SphereCollider sphere = g.GetComponent<SphereCollider>();
				if (sphere != null) s = new Vector3(2 * sphere.radius * s.x, 2 * sphere.radius * s.x, 0);
				Renderer look = g.GetComponent<Renderer>();
				string material = look == null ? "" : " " + look.material.name + " " + (look.material.mainTexture ? look.material.mainTexture.name : look.material.color.ToString());
				Log("object " + g.name + " [" + g.tag + "] at " + Math.Round(p.x) + "," + Math.Round(Screen.height - p.y) + " size " + Math.Round(s.x) + "x" + Math.Round(s.y) + material);
			}
		}

		// Runs the scene on the typed commands: click X Y (pressed one frame, released the next, then one frame more
		// so that the GUI sees the next click as new), type TEXT, key escape, wait SECONDS, show, quit.
		public static void Run(TextReader commands)
		{
			foreach (GameObject g in GameObject.all.ToArray()) if (g.active) Awake(g);
			string line;
			while (!ended && (line = commands.ReadLine()) != null)
			{
				string[] words = line.Trim().Split(' ', 2);
				string rest = words.Length > 1 ? words[1] : "";
				switch (words[0])
				{
					case "":
						break;
					case "click":
						string[] xy = rest.Split(' ');
						Input.guiMouse = new Vector2(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
						Input.press(true);
						frame();
						Input.press(false);
						for (int i = 0; i < 2 && !ended; i++) frame();
						break;
					case "type":
						GUI.typedText = rest;
						break;
					case "key":
						Input.keyUp = rest.Trim();
						frame();
						break;
					case "wait":
						int frames = (int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) * 60);
						for (int i = 0; i < frames && !ended; i++) frame();
						break;
					case "show":
						show();
						break;
					case "quit":
						Application.Quit();
						frame();
						break;
					default:
						Log("unknown command: " + line + " (click X Y, type TEXT, key escape, wait SECONDS, show, quit)");
						break;
				}
			}
		}
	}

	public class Coroutine { }

	public class WaitForSeconds
	{
		internal float seconds, until;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public const float frameTime = 1 / 60f;
		public static float timeScale = 1;
		public static float deltaTime { get; private set; }
		/// <summary>
		/// This value is not smoothed; it equals deltaTime.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }
		internal static void advance()
		{
			frameCount++;
			// Every frame lasts exactly 1/60 s of game time, scaled by timeScale; Unity measures
			// each frame's real length.
			deltaTime = frameTime * timeScale;
			time += deltaTime;
			// Real time advances by a fixed 1/60 s a frame rather than by the wall clock as in
			// Unity.
			realtimeSinceStartup += frameTime;
		}
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		internal static Vector2 guiMouse;
		internal static string keyUp;
		static bool button, buttonDown;
		internal static void press(bool down) { button = down; buttonDown = down; }
		internal static void endFrame() { buttonDown = false; keyUp = null; }
		public static Vector3 mousePosition { get { return new Vector3(guiMouse.x, Screen.height - guiMouse.y, 0); } }
		/// <summary>
		/// Only button 0 exists here; other buttons always read false, unlike Unity.
		/// </summary>
		public static bool GetMouseButton(int b) { return b == 0 && button; }
		public static bool GetMouseButtonDown(int b) { return b == 0 && buttonDown; }
		public static bool GetKeyUp(KeyCode key) { return GetKeyUp(key.ToString().ToLowerInvariant()); }
		public static bool GetKeyUp(string name) { return keyUp == name; }
	}

	public static class Screen
	{
		/// <summary>
		/// The screen is fixed at 320 x 530, whereas Unity reports the real window's size.
		/// </summary>
		public static int width { get { return 320; } }
		public static int height { get { return 530; } }
	}

	public enum SystemLanguage { English, Spanish, Portuguese, French, German, Italian, Unknown }

	public static class Application
	{
		// The machine's language setting (LC_ALL, LC_MESSAGES or LANG, such as es_ES.UTF-8).
		public static SystemLanguage systemLanguage
		{
			get
			{
				string lang = Environment.GetEnvironmentVariable("LC_ALL");
				if (string.IsNullOrEmpty(lang)) lang = Environment.GetEnvironmentVariable("LC_MESSAGES");
				if (string.IsNullOrEmpty(lang)) lang = Environment.GetEnvironmentVariable("LANG") ?? "";
				switch (lang.Length >= 2 ? lang.Substring(0, 2) : lang)
				{
					case "en": return SystemLanguage.English;
					case "es": return SystemLanguage.Spanish;
					case "pt": return SystemLanguage.Portuguese;
					case "fr": return SystemLanguage.French;
					case "de": return SystemLanguage.German;
					case "it": return SystemLanguage.Italian;
				}
				return SystemLanguage.Unknown;
			}
		}
		// JUGGLECUP_WEBPLAYER=1 runs the game as the web player build.
		public static bool isWebPlayer { get { return Environment.GetEnvironmentVariable("JUGGLECUP_WEBPLAYER") == "1"; } }
		public static bool isEditor { get { return false; } }
		/// <summary>
		/// This only prints the address; Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Engine.Log("OpenURL: " + url); }
		public static void ExternalEval(string script) { Engine.Log("ExternalEval: " + script); }
		public static void Quit() { Engine.Log("Application.Quit"); Engine.quitting = true; }
	}

	// Kept in the file that JUGGLECUP_PREFS names (./jugglecup.prefs when unset), one "i|s key value" a line.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string file { get { return Environment.GetEnvironmentVariable("JUGGLECUP_PREFS") ?? "jugglecup.prefs"; } }

		static Dictionary<string, string> all()
		{
			if (values != null) return values;
			values = new Dictionary<string, string>();
			if (File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
				{
					string[] parts = line.Split(' ', 2);
					if (parts.Length == 2) values[parts[0]] = parts[1];
				}
			return values;
		}

		static string get(string kind, string key)
		{
			all().TryGetValue(kind + ":" + key, out string v);
			return v;
		}

		/// <summary>
		/// The file is written on every change; Unity keeps changes in memory until Save or
		/// quitting.
		/// </summary>
		static void set(string kind, string key, string value) { all()[kind + ":" + key] = value; Save(); }

		public static int GetInt(string key) { string v = get("i", key); return v == null ? 0 : int.Parse(v, CultureInfo.InvariantCulture); }
		public static void SetInt(string key, int value) { set("i", key, value.ToString(CultureInfo.InvariantCulture)); }
		public static string GetString(string key) { return get("s", key) ?? ""; }
		public static void SetString(string key, string value) { set("s", key, value); }

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in all()) lines.Add(kv.Key + " " + kv.Value);
			File.WriteAllLines(file, lines);
		}
	}

	// There is no art here: each resource is a blank texture named after its path.
	public static class Resources
	{
		/// <summary>
		/// This ignores the type and never returns null; Unity's Resources.Load returns null for a
		/// path that has no asset.
		/// </summary>
		public static Object Load(string path, Type systemTypeInstance) { return new Texture2D(path); }
	}

	// Seeded from JUGGLECUP_SEED when it is set.
	public static class Random
	{
		static string seed = Environment.GetEnvironmentVariable("JUGGLECUP_SEED");
		static System.Random numbers = string.IsNullOrEmpty(seed) ? new System.Random() : new System.Random(int.Parse(seed));
		public static int Range(int min, int max) { return max <= min ? min : numbers.Next(min, max); }
	}
}
