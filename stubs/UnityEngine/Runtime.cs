// Stand-in for the Unity engine: Time, Application, Debug, PlayerPrefs (kept in a file), Resources (TextAssets from
// Assets/Resources, blank placeholders for missing art), Input that the host sets, Screen and layers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime, realtimeSinceStartup;
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 1f / 30f;
		internal static void frameStep()
		{
			deltaTime = timeScale / 30f;
			time += deltaTime;
			realtimeSinceStartup += 1f / 30f;
		}
	}

	public enum RuntimePlatform { WindowsPlayer, Android }

	public static class Application
	{
		public static int loadedLevel;
		public static RuntimePlatform platform { get { return RuntimePlatform.WindowsPlayer; } }
		public static void LoadLevel(int index) { Engine.requestedLevel = index; }
		public static void Quit() { Engine.quitRequested = true; }
	}

	public static class Debug
	{
		/// <summary>Log lines not yet shown by the host.</summary>
		public static readonly List<string> lines = new List<string>();
		public static void Log(object message) { lines.Add(message == null ? "Null" : message.ToString()); }
		public static void LogException(Exception e) { lines.Add("Exception: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim()); }
	}

	/// <summary>Kept in a text file (one key, kind and value a line) that survives a restart: PLAYERPREFS_FILE or ./PlayerPrefs.txt.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;
		public static string file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null || loadedFrom != file)
				{
					values = new Dictionary<string, string>();
					loadedFrom = file;
					if (File.Exists(file))
						foreach (var line in File.ReadAllLines(file))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
						}
				}
				return values;
			}
		}
		static string Get(string key) { return Values.TryGetValue(key, out var v) ? v : null; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return int.TryParse(Get(key), out var v) ? v : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return float.TryParse(Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key) ?? defaultValue; }
		public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }
		public static void SetFloat(string key, float value) { Values[key] = value.ToString("R", CultureInfo.InvariantCulture); }
		public static void SetString(string key, string value) { Values[key] = value.Replace("\n", " "); }
		public static void Save()
		{
			File.WriteAllLines(file, Values.Select(p => p.Key + "\t" + p.Value));
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		/// <summary>The folder Assets/Resources, found from the working directory upward.</summary>
		public static string root = FindRoot();
		/// <summary>The host's prefab table: the project components a placeholder's root holds.</summary>
		public static readonly Dictionary<string, string[]> prefabComponents = new Dictionary<string, string[]>();
		/// <summary>The host's filler of a placeholder component's fields, as the prefab would have set them.</summary>
		public static Action<Component> fill;
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		static string FindRoot()
		{
			for (var d = new DirectoryInfo(Directory.GetCurrentDirectory()); d != null; d = d.Parent)
			{
				string p = Path.Combine(d.FullName, "Assets", "Resources");
				if (Directory.Exists(p)) return p;
			}
			return Path.Combine("Assets", "Resources");
		}

		public static Object Load(string path)
		{
			if (loaded.TryGetValue(path, out var o) && o) return o;
			string file = Resolve(path);
			if (File.Exists(file + ".txt")) o = new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file + ".txt") };
			else if (path.StartsWith("Audio/")) o = new AudioClip { name = Path.GetFileName(path) };
			else if (path.StartsWith("Texture/")) o = new Texture2D { name = Path.GetFileName(path) };
			else if (path.StartsWith("Scene/Physics/")) o = new PhysicMaterial { name = Path.GetFileName(path) };
			else o = Placeholder(path, file + ".prefab");
			loaded[path] = o;
			return o;
		}

		// Unity's asset paths ignore case, as the scripts' "Motor/Data" and "Motor/data" show.
		static string Resolve(string path)
		{
			string dir = root;
			string[] parts = path.Split('/');
			for (int i = 0; i < parts.Length - 1; i++)
				dir = Directory.Exists(dir) ? Directory.GetDirectories(dir).FirstOrDefault(d => string.Equals(Path.GetFileName(d), parts[i], StringComparison.OrdinalIgnoreCase)) ?? Path.Combine(dir, parts[i]) : Path.Combine(dir, parts[i]);
			return Path.Combine(dir, parts[parts.Length - 1]);
		}

		static GameObject Placeholder(string path, string listing)
		{
			Engine.creatingAsset = true;
			try
			{
				var go = new GameObject(Path.GetFileName(path));
				if (File.Exists(listing))
					foreach (var line in File.ReadAllLines(listing).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")))
					{
						// A line is a child path, then optionally "@ x,y,z" (its local position) and ": Component ..."
						// (engine components on it; "isTrigger" makes its collider a trigger). An empty path is the root.
						string[] what = line.Split(new[] { ':' }, 2), where = what[0].Split('@');
						Transform t = go.transform;
						foreach (var part in where[0].Trim().Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
						{
							Transform c = t.Find(part);
							if (c == null) { c = new GameObject(part).transform; c.parentT = t; t.children.Add(c); }
							t = c;
						}
						if (where.Length > 1)
						{
							float[] v = where[1].Split(',').Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray();
							t.localPosition = new Vector3(v[0], v[1], v[2]);
						}
						if (what.Length > 1)
							foreach (var comp in what[1].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
								if (comp == "isTrigger") t.gameObject.GetComponent<Collider>().isTrigger = true;
								else t.gameObject.AddComponent(comp);
					}
				if (prefabComponents.TryGetValue(path, out var comps))
					foreach (var c in comps) fill?.Invoke(go.AddComponent(c));
				return go;
			}
			finally { Engine.creatingAsset = false; }
		}

		public static void UnloadUnusedAssets() { }
	}

	public enum KeyCode { None, A, D, E, R, S, W, F, F2, F10, Space, Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public int fingerId;
	}

	/// <summary>Keys, mouse and touches, set by the host; a key or button pressed for one frame is down in that frame, and a key is up in the frame after it was last held.</summary>
	public static class Input
	{
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> last = new HashSet<KeyCode>();
		public static Vector3 mousePosition;
		public static bool mouseHeld, mouseDown, mouseUp;
		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration;
		public static int touchCount { get { return touches.Length; } }
		public static bool GetKey(KeyCode key) { return held.Contains(key) || down.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return last.Contains(key) && !GetKey(key); }
		public static bool GetMouseButton(int button) { return mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return mouseDown; }
		public static bool GetMouseButtonUp(int button) { return mouseUp; }
		internal static void EndFrame() { last.Clear(); last.UnionWith(held); last.UnionWith(down); down.Clear(); mouseDown = mouseUp = false; }
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	public static class LayerMask
	{
		/// <summary>The layers of the project's settings; the host adds the project's own.</summary>
		public static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
		public static int NameToLayer(string layerName) { return names.IndexOf(layerName); }
	}
}
