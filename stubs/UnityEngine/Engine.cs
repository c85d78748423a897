// Stand-in for the Unity engine: the player loop that the host program drives. It sends the scripts' messages
// (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy, Invoke), clones and destroys
// objects, and ends a scene on Application.LoadLevel.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Pending { public MonoBehaviour target; public string method; public float due; public float repeat; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		/// <summary>The objects of the scene, for the host.</summary>
		public static IEnumerable<GameObject> Objects { get { return objects.ToList(); } }
		internal static readonly List<Pending> invokes = new List<Pending>();
		static readonly List<(Object obj, float due)> doomed = new List<(Object, float)>();
		internal static bool creatingAsset;
		static int loading;
		static readonly List<MonoBehaviour> deferred = new List<MonoBehaviour>();

		/// <summary>The scene the host asked for with Application.LoadLevel, or -1.</summary>
		public static int requestedLevel = -1;
		/// <summary>Set by Application.Quit.</summary>
		public static bool quitRequested;

		/// <summary>While a scene is being built, Awake waits until every field is filled, as when Unity loads a scene.</summary>
		public static void BeginLoad() { loading++; }
		public static void EndLoad()
		{
			if (--loading > 0) return;
			var list = deferred.ToList();
			deferred.Clear();
			foreach (var mb in list) Wake(mb);
		}

		/// <summary>Ends the scene: every object but those kept by DontDestroyOnLoad goes.</summary>
		public static void UnloadScene()
		{
			foreach (var go in objects.Where(o => o.transform.parent == null && !o.transform.root.gameObject.keep).ToList()) DestroyNow(go);
			requestedLevel = -1;
		}

		/// <summary>Runs one frame of 1/30 s scaled by Time.timeScale.</summary>
		public static void Frame()
		{
			Time.frameStep();
			foreach (var mb in Behaviours().Where(b => !b.started).ToList())
				if (Live(mb)) { mb.started = true; Call(mb, "Start"); }
			if (Time.timeScale > 0f)
			{
				// FixedUpdate runs exactly once in each frame whose time scale is above zero, and
				// physics then steps by one scaled fixedDeltaTime. Unity instead calls FixedUpdate
				// as many times as whole fixed steps fit into the elapsed time, which can be zero
				// or several times in one frame.
				foreach (var mb in Behaviours().ToList()) if (Live(mb) && mb.started) Call(mb, "FixedUpdate");
				Physics.Step(Time.fixedDeltaTime * Time.timeScale);
			}
			foreach (var mb in Behaviours().ToList()) if (Live(mb) && mb.started) Call(mb, "Update");
			RunInvokes();
			foreach (var mb in Behaviours().ToList()) if (Live(mb) && mb.started) Call(mb, "LateUpdate");
			foreach (var d in doomed.Where(d => d.due <= Time.time).ToList()) { doomed.Remove(d); DestroyNow(d.obj); }
			Animation.Tick(Time.deltaTime);
			Input.EndFrame();
		}

		static IEnumerable<MonoBehaviour> Behaviours() { return objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList()); }
		static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.awoken && mb.go.activeInHierarchy; }

		static void RunInvokes()
		{
			foreach (var p in invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ToList())
			{
				if (!invokes.Contains(p)) continue;
				if (p.repeat > 0f) p.due += p.repeat; else invokes.Remove(p);
				if (!p.target.destroyed) Call(p.target, p.method);
			}
		}

		internal static void AddInvoke(MonoBehaviour mb, string method, float delay, float repeat)
		{
			invokes.Add(new Pending { target = mb, method = method, due = Time.time + delay, repeat = repeat });
		}

		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static MethodInfo Method(Type type, string name, int args)
		{
			var key = (type, name, args);
			if (!methods.TryGetValue(key, out var m))
			{
				for (Type t = type; t != null && m == null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
				methods[key] = m;
			}
			return m;
		}

		/// <summary>Calls a message on one script, as Unity does: a missing method is skipped, an exception is logged.</summary>
		public static bool Call(MonoBehaviour mb, string name, params object[] args)
		{
			var m = Method(mb.GetType(), name, args.Length);
			if (m == null) return false;
			try { m.Invoke(mb, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			return true;
		}

		internal static void Send(GameObject go, string name, object value, bool withValue)
		{
			foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
			{
				if (mb.destroyed) continue;
				// A message that no script on the object defines is dropped without a word here,
				// while Unity's SendMessage by default logs an error when it finds no receiver.
				if (!withValue || !Call(mb, name, value)) Call(mb, name);
			}
		}

		internal static void Added(Component c)
		{
			if (c is MonoBehaviour mb && c.go.activeInHierarchy) { if (loading > 0) deferred.Add(mb); else Wake(mb); }
		}

		static void Wake(MonoBehaviour mb)
		{
			if (mb.awoken || mb.destroyed || !mb.go.activeInHierarchy) return;
			mb.awoken = true;
			Call(mb, "Awake");
			if (mb.enabled && !mb.destroyed && mb.go.activeInHierarchy) Call(mb, "OnEnable");
		}

		internal static IEnumerable<Transform> Subtree(Transform t) { return t.Walk(true); }

		internal static void ActiveChanged(GameObject go, bool before)
		{
			if (go == null || go.destroyed || before == go.activeInHierarchy) return;
			bool now = !before;
			foreach (var t in Subtree(go.transform).ToList())
			{
				if (!t.go.activeInHierarchy != !now) continue;
				foreach (var mb in t.go.components.OfType<MonoBehaviour>().ToList())
				{
					if (now) { if (!mb.awoken) { if (loading > 0) deferred.Add(mb); else Wake(mb); } else if (mb.enabled) Call(mb, "OnEnable"); }
					else if (mb.awoken && mb.enabled) Call(mb, "OnDisable");
				}
			}
		}

		internal static void Destroy(Object obj, float delay)
		{
			if (obj == null) return;
			// A component destroyed with no delay goes at once here, so GetComponent stops finding
			// it straight away, while Unity holds every Destroy, components included, until after
			// the current Update loop. A GameObject with no delay waits in doomed until after
			// LateUpdate of the same frame.
			if (delay <= 0f && !(obj is GameObject)) { DestroyNow(obj); return; }
			doomed.Add((obj, Time.time + delay));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			if (obj is GameObject go)
			{
				foreach (var t in Subtree(go.transform).Reverse().ToList())
				{
					foreach (var c in t.go.components.ToList()) Remove(c);
					t.go.destroyed = true;
					objects.Remove(t.go);
				}
				if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
			}
			else if (obj is Component c && !(c is Transform)) { Remove(c); c.go.components.Remove(c); }
			else obj.destroyed = true;
		}

		static void Remove(Component c)
		{
			if (c.destroyed) return;
			if (c is MonoBehaviour mb && mb.awoken)
			{
				if (mb.enabled && mb.go.activeInHierarchy) Call(mb, "OnDisable");
				Call(mb, "OnDestroy");
			}
			c.destroyed = true;
			invokes.RemoveAll(i => i.target == c);
		}

		/// <summary>Instantiate: a deep copy of the object's hierarchy whose inner references point into the copy.</summary>
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			// Anything that is neither a GameObject nor a Component comes back as the same
			// instance, not as a copy, while Unity clones any Object passed to Instantiate.
			if (src == null) return original;
			var map = new Dictionary<object, object>();
			bool oldAsset = creatingAsset;
			creatingAsset = false;
			GameObject copy = CopyTree(src.transform, null, map).gameObject;
			creatingAsset = oldAsset;
			copy.name = src.name + "(Clone)";
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			foreach (var c in map.Values.OfType<Component>().ToList()) Remap(c, map);
			if (copy.activeInHierarchy)
				foreach (var mb in map.Values.OfType<MonoBehaviour>().ToList()) Added(mb);
			return original is Component oc ? (Object)map[oc] : copy;
		}

		static Transform CopyTree(Transform t, Transform parent, Dictionary<object, object> map)
		{
			var go = new GameObject(t.go.name) { layer = t.go.layer, tag = t.go.tag, activeSelfFlag = t.go.activeSelfFlag };
			map[t.go] = go;
			Transform nt = go.transform;
			nt.localPosition = t.localPosition; nt.localRotation = t.localRotation; nt.localScale = t.localScale;
			if (parent != null) { nt.parentT = parent; parent.children.Add(nt); }
			map[t] = nt;
			foreach (var c in t.go.components.Skip(1).Where(c => !c.destroyed))
			{
				// MemberwiseClone copies every field, private and unserialized ones included,
				// while Unity's Instantiate copies only serialized fields. Remap then redirects
				// only direct Object fields and one-dimensional arrays, so List fields and other
				// collections stay shared with the original.
				var nc = (Component)MemberwiseCopy(c);
				nc.gameObject = go;
				if (nc is MonoBehaviour mb) { mb.awoken = false; mb.started = false; }
				go.components.Add(nc);
				map[c] = nc;
			}
			foreach (var child in t.children.ToList()) CopyTree(child, nt, map);
			return nt;
		}

		static readonly MethodInfo memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
		static object MemberwiseCopy(object o) { return memberwise.Invoke(o, null); }

		static void Remap(object c, Dictionary<object, object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v is Object) { if (map.TryGetValue(v, out var nv)) f.SetValue(c, nv); }
					else if (v is Array a && !f.FieldType.GetElementType().IsPrimitive && a.Rank == 1)
					{
						var na = (Array)a.Clone();
						for (int i = 0; i < na.Length; i++) if (na.GetValue(i) is Object e && map.TryGetValue(e, out var ne)) na.SetValue(ne, i);
						f.SetValue(c, na);
					}
					else if (v is Array pa) f.SetValue(c, pa.Clone());
				}
		}

		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		/// <summary>A script class by name, for AddComponent(string).</summary>
		public static Type FindType(string name)
		{
			if (!types.TryGetValue(name, out var type))
			{
				type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch { return new Type[0]; } })
					.FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract);
				types[name] = type;
			}
			return type;
		}
		internal static bool TypeNamed(Type t, string name) { for (; t != null; t = t.BaseType) if (t.Name == name) return true; return false; }
	}
}
