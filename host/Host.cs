// The start's command loop: runs the frames, takes one typed command a line and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Host
{
	/// <summary>Starts the game at scene 0, as a player starts the app.</summary>
	public static string Start()
	{
		Engine.quitRequested = false;
		SceneBuilder.Load(0);
		Engine.Frame();
		return Screen();
	}

	/// <summary>Runs one command and returns what the screen shows after it; null once the game has quit.</summary>
	public static string Run(string line)
	{
		string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return "";
		string arg = w.Length > 1 ? w[1] : null, button = w.Length > 2 ? w[2] : null;
		try
		{
			switch (w[0])
			{
				case "tap": Tap(Find(arg, button), button); Frames(1); break;
				case "press": Press(Find(arg, button), button, true); Frames(1); break;
				case "release": Press(Find(arg, button), button, false); Frames(1); break;
				case "key": Key(arg, button); break;
				case "touch": string[] what = line.Trim().Substring(5).Split(new[] { " by " }, 2, StringSplitOptions.None); Touch(Touchable(what[0].Trim()), what.Length > 1 ? what[1].Trim() : null); Frames(1); break;
				case "tilt": Input.acceleration = new Vector3(float.Parse(arg, CultureInfo.InvariantCulture), 0f, 0f); Frames(1); break;
				case "wait": Frames((int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) * 30f)); break;
				case "quit": Engine.quitRequested = true; break;
				default: Debug.Log("unknown command: " + w[0]); break;
			}
		}
		catch (HostError e) { Debug.Log(e.Message); }
		catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
		if (Engine.quitRequested) { PlayerPrefs.Save(); return null; }
		return Screen();
	}

	class HostError : Exception { public HostError(string m) : base(m) { } }

	static void Frames(int n)
	{
		for (int i = 0; i < n && !Engine.quitRequested; i++)
		{
			Engine.Frame();
			if (Engine.requestedLevel >= 0) { SceneBuilder.Load(Engine.requestedLevel); Engine.Frame(); }
			Ground();
		}
	}

	// The bike's wheels rest on the level's ground ("dimian"): the host reports that contact, as the physics engine would.
	static void Ground()
	{
		GameObject ground = Live().FirstOrDefault(g => g.name == "dimian");
		if (ground == null) return;
		foreach (var wheel in Live().Select(g => g.GetComponent<Wheel>()).Where(w => w != null && !w.isContact).ToList())
			if (wheel.transform.position.y <= ground.transform.position.y + 1f) Physics.Touch(ground, wheel.GetComponent<Collider>());
	}

	static IEnumerable<GameObject> Live()
	{
		return Engine.Objects.Where(g => g.activeInHierarchy);
	}

	// With a button, the panel's handler takes the button's message even while the panel is hidden, as NGUI's event delegates call it.
	static GameObject Find(string name, string button)
	{
		if (name == null) throw new HostError("which object?");
		// Of the objects with that name, one that takes a touch comes first.
		GameObject go = name.Contains("/") ? GameObject.Find(name)
			: Live().Where(g => g.name == name).OrderBy(g => g.GetComponent<BaseButton>() != null || g.GetComponent<UIEventListener>() != null ? 0 : 1).FirstOrDefault()
			?? (button != null ? Engine.Objects.FirstOrDefault(g => g.name == name && g.GetComponent<MonoBehaviour>() != null) : null);
		if (go == null) throw new HostError("no active object named " + name);
		return go;
	}

	// What the bike can touch: an active object with a collider, by its name or by the name of a script on it; or by its path
	// in the level (the end of it), where a last part N picks the Nth of the objects that share the path (coin/2), and the
	// object's collider may be on a child of it.
	static GameObject Touchable(string name)
	{
		var all = Live().Where(g => g.GetComponent<Collider>() != null).ToList();
		GameObject go = all.FirstOrDefault(g => g.name == name) ?? all.FirstOrDefault(g => g.GetComponent(name) != null);
		if (go == null && name.Contains("/"))
		{
			int cut = name.LastIndexOf('/');
			bool numbered = int.TryParse(name.Substring(cut + 1), out int n);
			string path = "/" + (numbered ? name.Substring(0, cut) : name);
			go = Live().Where(g => PathOf(g).EndsWith(path)).Select(g => g.GetComponentInChildren<Collider>()).Where(c => c != null)
				.Skip(numbered ? n - 1 : 0).FirstOrDefault()?.gameObject;
		}
		if (go == null) throw new HostError("nothing to touch named " + name);
		return go;
	}

	static string PathOf(GameObject g)
	{
		return g.transform.parent == null ? "/" + g.name : PathOf(g.transform.parent.gameObject) + "/" + g.name;
	}

	static GameObject Child(GameObject panel, string name)
	{
		Transform t = panel.GetComponentsInChildren<Transform>().FirstOrDefault(c => c.name == name)
			?? Live().FirstOrDefault(g => g.name == name)?.transform;
		if (t == null) throw new HostError("no button " + name + " shown on " + panel.name);
		var box = t.GetComponent<Collider>();
		if (box != null && !box.enabled) throw new HostError("button " + name + " takes no touch now");
		return t.gameObject;
	}

	static bool Handler(GameObject go, string suffix, object[] args)
	{
		foreach (var mb in go.GetComponentsInChildren<MonoBehaviour>(true).Where(m => m.gameObject == go))
		{
			var m = mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(x => x.Name.EndsWith(suffix) && x.GetParameters().Length == args.Length
					&& (args.Length == 0 || x.GetParameters()[0].ParameterType == typeof(GameObject)));
			if (m != null) { Engine.Call(mb, m.Name, args); return true; }
		}
		return false;
	}

	static void Tap(GameObject go, string button)
	{
		if (button != null)
		{
			if (!Handler(go, "OnClick", new object[] { Child(go, button) })) throw new HostError(go.name + " has no click handler");
			return;
		}
		var listener = go.GetComponent<UIEventListener>();
		if (listener != null && listener.onClick != null) { listener.onClick(go); return; }
		var clickButton = go.GetComponent<BaseButton>();
		if (clickButton != null) { Pointer(clickButton); return; }
		if (!Handler(go, "OnClick", new object[0])) throw new HostError(go.name + " takes no tap");
	}

	// An old-UI button: a touch goes down on it and comes up there, as its own Update sees it.
	static void Pointer(BaseButton b)
	{
		Type t = b.GetType();
		MethodInfo touch = t.GetMethod("touch", BindingFlags.Instance | BindingFlags.Public, null, Type.EmptyTypes, null);
		if (!(bool)touch.Invoke(b, null)) return;
		MethodInfo click = t.GetMethod("click", BindingFlags.Instance | BindingFlags.Public, null, Type.EmptyTypes, null);
		if (click != null) { click.Invoke(b, null); return; }
		b.clickDelegate?.Invoke(b);
		b.leaveDelegate?.Invoke(b);
	}

	static void Press(GameObject go, string button, bool down)
	{
		if (button != null)
		{
			if (!Handler(go, "OnPress", new object[] { Child(go, button), down })) throw new HostError(go.name + " has no press handler");
			return;
		}
		var listener = go.GetComponent<UIEventListener>();
		if (listener == null || listener.onPress == null) throw new HostError(go.name + " takes no press");
		listener.onPress(go, down);
	}

	static void Key(string name, string seconds)
	{
		if (!Enum.TryParse(name, out KeyCode key)) throw new HostError("no key " + name);
		if (seconds == null) { Input.down.Add(key); Frames(1); return; }
		Input.down.Add(key);
		Input.held.Add(key);
		Frames((int)Math.Round(float.Parse(seconds, CultureInfo.InvariantCulture) * 30f));
		Input.held.Remove(key);
	}

	// The physics engine reports the bike (or a part of the bike or rider, by its name) touching the object.
	static void Touch(GameObject target, string part)
	{
		int motor = LayerMask.NameToLayer("motor");
		Collider bike = part != null ? Live().FirstOrDefault(g => g.name == part)?.GetComponent<Collider>()
			: Live().Where(g => g.layer == motor).Select(g => g.GetComponent<Collider>()).FirstOrDefault(c => c != null && c.attachedRigidbody != null);
		if (bike == null) throw new HostError(part != null ? "no part named " + part : "no bike in this scene");
		Physics.Touch(target, bike);
	}

	/// <summary>Every active object with a label, a sprite or a GUIText, indented as in the hierarchy, then the log lines.</summary>
	public static string Screen()
	{
		var sb = new StringBuilder();
		foreach (var root in Live().Where(g => g.transform.parent == null).ToList()) Print(root.transform, 0, sb);
		foreach (var l in Debug.lines.GroupBy(l => l)) sb.Append("log: ").Append(l.Key).AppendLine(l.Count() > 1 ? " (x" + l.Count() + ")" : "");
		Debug.lines.Clear();
		return sb.ToString();
	}

	// A label, sprite or GUIText that shows something: an empty one shows nothing.
	static bool Shows(GameObject g)
	{
		return !string.IsNullOrEmpty(g.GetComponent<UILabel>()?.text) || !string.IsNullOrEmpty(g.GetComponent<UISprite>()?.spriteName)
			|| !string.IsNullOrEmpty(g.GetComponent<GUIText>()?.text);
	}

	static void Print(Transform t, int depth, StringBuilder sb)
	{
		if (!t.gameObject.activeInHierarchy || !t.GetComponentsInChildren<Transform>().Any(c => Shows(c.gameObject))) return;
		sb.Append(' ', depth * 2).Append(t.name);
		var label = t.GetComponent<UILabel>();
		var sprite = t.GetComponent<UISprite>();
		var text = t.GetComponent<GUIText>();
		if (!string.IsNullOrEmpty(label?.text)) sb.Append(": \"").Append(label.text).Append('"');
		if (!string.IsNullOrEmpty(sprite?.spriteName)) sb.Append(" [").Append(sprite.spriteName).Append(']');
		if (!string.IsNullOrEmpty(text?.text)) sb.Append(": '").Append(text.text).Append('\'');
		sb.AppendLine();
		foreach (Transform c in t) Print(c, depth + 1, sb);
	}
}
