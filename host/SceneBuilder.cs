// The start's scene builder: does what Unity's scene files did. It builds scene 0 around MainUIController and scene 1
// around Controler from the project's own classes, one shared object per project component class, and fills each
// public field that the editor would have set.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class SceneBuilder
{
	// The scene objects of each scene: the roots, and those that nothing references.
	static readonly Dictionary<int, string[]> roots = new Dictionary<int, string[]>
	{
		{ 0, new[] { "GarageMotorLevelUp", "MainUIController" } },
		{ 1, new[] { "CT_Game", "Controler", "DebugGame", "GarageMotorLevelUp", "ResultClickUI" } },
	};

	// Classes that a scene's fields name but that are not in that scene.
	static readonly Dictionary<int, string[]> absent = new Dictionary<int, string[]>
	{
		{ 0, new[] { "Controler", "MainUI", "CommonClickUI", "StoreUI" } },
		{ 1, new[] { "MainUIController", "MainUI", "CommonClickUI", "StoreUI" } },
	};

	// The names the scene gave the objects of some fields (the NGUI buttons, matched by name).
	static readonly Dictionary<string, string> objectNames = new Dictionary<string, string>
	{
		{ "GameUIController.accButton", "Acc" }, { "GameUIController.brakeButton", "Brake" }, { "GameUIController.raiseButton", "Raise" },
		{ "GameUIController.pitchUpButton", "PitchUp" }, { "GameUIController.pitchDownButton", "PitchDown" },
		{ "TeachUI.modeGravityBtn", "Gravity" }, { "TeachUI.modeHandleBtn", "Handle" }, { "GameUIController.pauseButton", "Pause" },
	};

	// Fields that the code sets itself and that start empty.
	static readonly string[] unset = { "CommonClickUI.storeObj", "GarageUIController.motorObj" };

	// Classes that the scripts add to objects at run time (AddComponent): no scene holds one.
	static readonly string[] addedAtRunTime = { "BillManager", "Bomb", "Bouncing", "BrakeTrigger", "Brige", "CheckPointTrigger", "ClickButton", "Concretepipe", "ConcretepipeTrigger", "CrashPlate", "DieTrigger", "EndTrigger", "Fan", "FanTrigger", "Fire", "FlushFlameParticle", "GasParticle", "HandleTrigger", "JointMoveObj", "Lift", "LimitSoonOver", "ListButtonAcross", "ListButtonVertical", "MissionCompleteDisplay", "MotorBody", "MotorCollider", "MotorDirtParticle", "MotorFork", "MotorSupport", "MoveObj", "MoveObjTrigger", "NitroTrigger", "PauseButtonAnimation", "RotateBucket", "SeaTrigger", "SnowParticle", "StartLight", "StopMotorTrigger", "TitlTrigger", "TrafficLght", "TriggerBucket", "TriggerBucket_heavyObj", "Wheel", "WindSnowTrigger", "YuParticle" };

	// Array fields that start empty, with the length the code indexes them to.
	static readonly Dictionary<string, int> arrayLengths = new Dictionary<string, int>
	{
		{ "GarageUIController.levelUp", 8 },
		{ "GarageUIController.levelProgress", 5 },
		{ "GarageUIController.levelProgressBackground", 5 },
		{ "GarageUIController.Addjinbi", 4 },
		{ "GarageUIController.label_upneedCoin", 4 },
		{ "ResultDisplayUI.AccountShowObjs", 1 },
		{ "ResultDisplayUI.LastShowObjs", 1 },
	};

	// The prefabs whose placeholders carry project components at their root.
	static readonly Dictionary<string, string[]> prefabs = new Dictionary<string, string[]>
	{
		{ "GUI/Common/Common", new[] { "CommonClickUI" } },
		{ "GUI/Common/StoreUI", new[] { "StoreUI" } },
		{ "GUI/ChooseLevel/SmallMap", new[] { "SmallLevelUnit" } },
		{ "GUI/Result/accountUnit", new[] { "AccountUnit" } },
		{ "Scene/Model/gold", new[] { "Coin" } },
	};

	// What the editor put on the objects of a class's GameObject fields.
	static readonly Dictionary<string, Type[]> objectComponents = new Dictionary<string, Type[]>
	{
		{ "Audio", new[] { typeof(AudioSource) } },
		{ "StoreUI", new[] { typeof(UISprite) } },
		{ "BoundsUI", new[] { typeof(UISprite) } },
		{ "TeachUI", new[] { typeof(UISprite) } },
		{ "GameUIController", new[] { typeof(UISprite), typeof(UITweener) } },
	};

	// Objects of the scene saved inactive: the panels that their screens open.
	static readonly Dictionary<int, string[]> inactive = new Dictionary<int, string[]>
	{
		{ 0, new[] { "LevelUIController", "GarageUIController", "SettingClickUI", "BoundsUI", "ExitUI", "CarnivalUIController",
			"MainUIController/tipsObj", "LevelUIController/tipsText" } },
		{ 1, new[] { "PauseUIController", "skipObj", "SettingClickUI", "HelpUIController", "TeachUI/chooseModeObj", "TeachUI/accObj", "TeachUI/brakeObj",
			"TeachUI/RaiseObj", "TeachUI/titlButtonobj", "TeachUI/titlGravityobj", "TeachUI/nitroButtonObj", "TeachUI/nitroTipsObj", "TeachUI/pointObj",
			"TeachUI/accFinger", "TeachUI/brakeFinger", "TeachUI/RaiseFinger", "TeachUI/titlFinger", "ResultDisplayUI/resultAllGui" } },
	};

	// The NGUI buttons of each panel that no field holds (the cases of its click handler), under the object that shows them.
	static readonly Dictionary<int, string[][]> buttons = new Dictionary<int, string[][]>
	{
		{ 0, new[] {
			new[] { "MainUIController/left", "Career", "QuickStart", "Garage" },
			new[] { "MainUIController/down", "LiftBtn", "MoreGame" },
			new[] { "MainUIController/playBtnandsetBtnandexit", "ExitBtn" },
			new[] { "LevelUIController", "Exit" },
			new[] { "LevelUIController/rightBtn", "arrowRight" },
			new[] { "LevelUIController/leftBtn", "arrowLeft" },
			new[] { "GarageUIController", "Exit" },
			new[] { "GarageUIController/rightMotorPic", "next" },
			new[] { "GarageUIController/leftMotorPic", "before" },
			new[] { "GarageUIController/upgradePic", "upgrade" },
			new[] { "GarageUIController/ok_nextPic", "next_ok" },
			new[] { "GarageUIController/motorBuyBtn", "BuyBtn" },
			new[] { "CarnivalUIController", "OK", "Exit" } } },
		{ 1, new[] {
			new[] { "", "Help", "SkipBtn", "flamePush" },
			new[] { "PauseUIController", "Resume", "Retry", "Menu", "Setting" },
			new[] { "skipObj", "SkipNo", "SkipYes" },
			new[] { "TeachUI/chooseModeObj", "OkBtn" } } },
	};

	// The object under which the editor kept the objects of a class's fields ("": at the root of the scene), or of one field.
	static readonly Dictionary<string, string> fieldParents = new Dictionary<string, string>
	{
		{ "ResultDisplayUI", "resultAllGui" },
		{ "DieClickUI", "allObj" },
		{ "GameUIController", "" },
		{ "TeachUI.buttonDuihao", "chooseModeObj" }, { "TeachUI.gravityDuihao", "chooseModeObj" }, { "PauseUIController.skipObj", "" },
	};

	// What the editor put on the objects of some fields beside what their type names.
	static readonly Dictionary<string, string[]> fieldComponents = new Dictionary<string, string[]>
	{
		{ "DieClickUI.gray", new[] { "PauseButtonAnimation" } },
		{ "HelpUIController.StopListen", new[] { "UISprite" } },
		{ "BuildScenes.baseCubeTrigger", new[] { "BoxCollider", "isTrigger" } },
		{ "BuildScenes.baseCylintrigger", new[] { "CapsuleCollider", "isTrigger" } },
		{ "BuildScenes.basePipeTrigger", new[] { "BoxCollider", "isTrigger" } },
	};

	// What the editor put on a scene object beside its script.
	static readonly Dictionary<string, Type[]> ownComponents = new Dictionary<string, Type[]>
	{
		{ "FollowMotor", new[] { typeof(Camera) } },
	};

	// The tags of the scene objects that the scripts look up by tag.
	static readonly Dictionary<string, string> tags = new Dictionary<string, string> { { "Audio", "Audio" } };

	static readonly string[] layers = { "motor", "biker" };

	static Assembly game = typeof(FileData).Assembly;
	static Dictionary<Type, Component> shared;
	static int scene;
	static bool prefab;

	/// <summary>Sets up what the project's settings hold: its layers and the prefab table.</summary>
	public static void Setup()
	{
		foreach (var l in layers) if (!LayerMask.names.Contains(l)) LayerMask.names.Add(l);
		foreach (var p in prefabs) Resources.prefabComponents[p.Key] = p.Value;
		Resources.fill = c => { prefab = true; Fill(c); prefab = false; };
	}

	/// <summary>Ends the scene that is loaded and builds scene <paramref name="level"/>.</summary>
	public static void Load(int level)
	{
		Setup();
		Engine.UnloadScene();
		Application.loadedLevel = level;
		scene = level;
		shared = new Dictionary<Type, Component>();
		Engine.BeginLoad();
		foreach (var name in roots[level]) Shared(Engine.FindType(name));
		foreach (var b in buttons[level])
		{
			Transform parent = b[0] == "" ? null : Path(b[0]);
			foreach (var name in b.Skip(1)) new GameObject(name) { transform = { parent = parent } }.AddComponent<UISprite>().spriteName = name;
		}
		foreach (var path in inactive[level]) Path(path).gameObject.SetActive(false);
		Engine.EndLoad();
	}

	// An object of the scene by its path from a root, active or not.
	static Transform Path(string path)
	{
		string[] parts = path.Split(new[] { '/' }, 2);
		Transform root = Engine.Objects.First(g => g.transform.parent == null && g.name == parts[0]).transform;
		return parts.Length == 1 ? root : root.Find(parts[1]);
	}

	static bool IsProject(Type t) { return t.Assembly == game && typeof(MonoBehaviour).IsAssignableFrom(t); }

	static Component Shared(Type type)
	{
		if (shared.TryGetValue(type, out var c)) return c;
		if (type.IsAbstract || absent[scene].Contains(type.Name) || addedAtRunTime.Contains(type.Name) || typeof(BaseButton).IsAssignableFrom(type)) return null;
		var go = new GameObject(type.Name);
		if (ownComponents.TryGetValue(type.Name, out var own)) foreach (var o in own) go.AddComponent(o);
		if (tags.TryGetValue(type.Name, out var tag)) go.tag = tag;
		c = go.AddComponent(type);
		shared[type] = c;
		Fill(c);
		return c;
	}

	/// <summary>Fills the public fields of a project component as the editor would have set them.</summary>
	public static void Fill(Component c)
	{
		for (Type t = c.GetType(); t != null && t.Assembly == game; t = t.BaseType)
			foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly).Where(f => f.GetCustomAttribute<NonSerializedAttribute>() == null && !unset.Contains(t.Name + "." + f.Name)))
			{
				Type ft = f.FieldType;
				if (ft.IsArray && ft.GetArrayRank() == 1 && Fillable(ft.GetElementType()))
				{
					var a = (Array)f.GetValue(c);
					if (a == null && arrayLengths.TryGetValue(t.Name + "." + f.Name, out int n)) f.SetValue(c, a = Array.CreateInstance(ft.GetElementType(), n));
					if (a != null)
						for (int i = 0; i < a.Length; i++)
							if (a.GetValue(i) == null) a.SetValue(Make(c, ft.GetElementType(), f.Name + i), i);
				}
				else if (Fillable(ft) && f.GetValue(c) as UnityEngine.Object == null)
				{
					f.SetValue(c, Make(c, ft, objectNames.TryGetValue(t.Name + "." + f.Name, out var named) ? named : f.Name));
					if (fieldComponents.TryGetValue(t.Name + "." + f.Name, out var more))
						foreach (var m in more)
						{
							GameObject made = f.GetValue(c) as GameObject ?? ((Component)f.GetValue(c)).gameObject;
							if (m == "isTrigger") made.GetComponent<Collider>().isTrigger = true;
							else if (made.AddComponent(m) is UISprite sprite) sprite.spriteName = f.Name;
						}
				}
				else if (ft == typeof(AnimationCurve) && f.GetValue(c) == null)
					f.SetValue(c, new AnimationCurve(new Keyframe(0f, 0f, 1f, 1f), new Keyframe(1f, 1f, 1f, 1f)));
			}
	}

	static bool Fillable(Type t)
	{
		return t == typeof(GameObject) || t == typeof(AudioClip) || t == typeof(Material) || (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract);
	}

	static object Make(Component owner, Type type, string name)
	{
		if (type == typeof(AudioClip)) return new AudioClip { name = name };
		if (type == typeof(Material)) return new Material { name = name };
		if (IsProject(type)) return prefab ? null : Shared(type);
		if (type == typeof(GameObject) && fieldParents.TryGetValue(owner.GetType().Name, out var top) && name == top && owner.transform.Find(top) != null)
			return owner.transform.Find(top).gameObject;
		var go = new GameObject(name);
		go.transform.parent = owner.transform;
		if (fieldParents.TryGetValue(owner.GetType().Name + "." + name, out var inside)) go.transform.parent = owner.transform.Find(inside);
		if (fieldParents.TryGetValue(owner.GetType().Name, out var under) && name != under)
			go.transform.parent = under == "" ? null : owner.transform.Find(under) ?? ((GameObject)Make(owner, typeof(GameObject), under)).transform;
		go.AddComponent<Animation>();
		if (type == typeof(GameObject))
		{
			if (objectComponents.TryGetValue(owner.GetType().Name, out var extra)) foreach (var e in extra) go.AddComponent(e);
			if (go.GetComponent<UISprite>() != null) go.GetComponent<UISprite>().spriteName = name;
			return go;
		}
		if (type == typeof(UIButton)) go.AddComponent<BoxCollider>();
		// An old-UI text shows what the editor wrote in it; here its field's name stands for that.
		if (type == typeof(GUIText)) { var text = go.AddComponent<GUIText>(); text.text = name; return text; }
		if (type == typeof(Transform)) return go.transform;
		return go.AddComponent(type);
	}
}
