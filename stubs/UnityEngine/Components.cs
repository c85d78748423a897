// Stand-in for the Unity engine: components (physics, audio, animation, GUI elements, rendering, particles).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }
	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}
	public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }
	public enum CollisionDetectionMode { Discrete, Continuous, ContinuousDynamic }

	// Forces change the velocities at once (a Force or Acceleration over one fixed step); Physics.Step moves the body.
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float mass = 1f, drag, angularDrag = 0.05f, maxAngularVelocity = 7f;
		public bool isKinematic, useGravity = true;
		public RigidbodyConstraints constraints;
		public RigidbodyInterpolation interpolation;
		public CollisionDetectionMode collisionDetectionMode;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

		Vector3 Change(Vector3 f, ForceMode mode)
		{
			switch (mode)
			{
				case ForceMode.Force: return f * (Time.fixedDeltaTime / mass);
				case ForceMode.Acceleration: return f * Time.fixedDeltaTime;
				case ForceMode.Impulse: return f / mass;
				default: return f;
			}
		}
		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		/// <summary>
		/// The velocity changes at once in this stub. Unity stores the force and applies it during
		/// the next physics step, so a velocity read right after AddForce is still unchanged there.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode) { if (!isKinematic) velocity += Change(force, mode); }
		public void AddRelativeForce(Vector3 force, ForceMode mode) { AddForce(transform.rotation * force, mode); }
		public void AddTorque(float x, float y, float z) { AddTorque(new Vector3(x, y, z), ForceMode.Force); }
		public void AddTorque(Vector3 torque, ForceMode mode) { if (!isKinematic) angularVelocity += Change(torque, mode); }
		public Vector3 GetPointVelocity(Vector3 worldPoint) { return velocity + Vector3.Cross(angularVelocity, worldPoint - transform.position); }
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public PhysicMaterial sharedMaterial;
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					var rb = t.gameObject.GetComponent<Rigidbody>();
					if (rb != null) return rb;
				}
				return null;
			}
		}
	}
	public class BoxCollider : Collider { public Vector3 center, size = Vector3.one; }
	public class SphereCollider : Collider { }
	public class CapsuleCollider : Collider { }
	public class MeshCollider : Collider { public bool convex, smoothSphereCollisions; }

	// The host reports no contact geometry, so a collision has no contact points.
	public class Collision
	{
		public GameObject gameObject { get; internal set; }
		/// <summary>
		/// Always empty in this stub. Unity fills contacts with the collision's contact points, so
		/// Wheel.touch keeps its last normal and point here.
		/// </summary>
		public ContactPoint[] contacts { get; internal set; } = new ContactPoint[0];
	}
	public struct ContactPoint
	{
		public Vector3 point, normal;
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		internal static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
		{
			var key = (Math.Min(layer1, layer2), Math.Max(layer1, layer2));
			if (ignore) ignored.Add(key); else ignored.Remove(key);
		}
		// There is no collision detection: a ray hits nothing.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask) { hitInfo = default(RaycastHit); return false; }

		// Moves the non-kinematic bodies of active objects by their velocity; frozen position axes stay put. No gravity.
		public static void Step(float dt)
		{
			foreach (var go in Engine.objects.ToList())
			{
				if (!go.activeInHierarchy) continue;
				foreach (var rb in go.components.OfType<Rigidbody>().ToList())
				{
					if (rb.destroyed || rb.isKinematic) continue;
					// Only the position moves, by velocity times dt. Unlike Unity's simulation,
					// there is no gravity, drag, angular drag, turning from angularVelocity or
					// collision response, so useGravity and drag settings change nothing here.
					Vector3 d = rb.velocity * dt;
					if ((rb.constraints & RigidbodyConstraints.FreezePositionX) != 0) d.x = 0f;
					if ((rb.constraints & RigidbodyConstraints.FreezePositionY) != 0) d.y = 0f;
					if ((rb.constraints & RigidbodyConstraints.FreezePositionZ) != 0) d.z = 0f;
					rb.transform.position = rb.transform.position + d;
				}
			}
		}

		// The host reports a contact of other with target. Target's collider (on it, else in its children) decides:
		// a trigger gets OnTriggerEnter/Stay on both sides, else both sides get OnCollisionEnter/Stay naming the other side.
		// The other side is the object of other's rigidbody, or other's own object.
		public static void Touch(GameObject target, Collider other)
		{
			Collider own = target.GetComponent<Collider>() ?? target.GetComponentInChildren<Collider>();
			Rigidbody otherBody = other.attachedRigidbody;
			GameObject otherSide = otherBody != null ? otherBody.gameObject : other.gameObject;
			// The contact lasts a physics step: it begins (Enter) and is still there (Stay).
			foreach (var phase in new[] { "Enter", "Stay" })
				if (own != null && own.isTrigger)
				{
					Engine.Send(target, "OnTrigger" + phase, other, true);
					Engine.Send(otherSide, "OnTrigger" + phase, own, true);
				}
				else
				{
					Rigidbody ownBody = own != null ? own.attachedRigidbody : target.GetComponent<Rigidbody>();
					Engine.Send(target, "OnCollision" + phase, new Collision { gameObject = otherSide }, true);
					Engine.Send(otherSide, "OnCollision" + phase, new Collision { gameObject = ownBody != null ? ownBody.gameObject : target }, true);
				}
		}
	}

	public enum PhysicMaterialCombine { Average = 0, Minimum = 2, Multiply = 1, Maximum = 3 }
	public class PhysicMaterial : Object
	{
		public float dynamicFriction, staticFriction, dynamicFriction2, staticFriction2, bounciness;
		public PhysicMaterialCombine frictionCombine, bounceCombine;
	}

	public enum ConfigurableJointMotion { Locked, Limited, Free }
	public struct JointSpring { public float spring, damper; }
	public struct JointLimits { public float min, max, minBounce, maxBounce; }
	public struct SoftJointLimit { public float limit, spring, damper, bounciness; }
	public class Joint : Component
	{
		public Rigidbody connectedBody;
		public Vector3 anchor;
	}
	public class HingeJoint : Joint
	{
		public JointSpring spring;
		public JointLimits limits;
		public bool useSpring, useLimits;
	}
	public class ConfigurableJoint : Joint
	{
		public ConfigurableJointMotion xMotion, yMotion, zMotion, angularXMotion, angularYMotion, angularZMotion;
		public SoftJointLimit linearLimit, lowAngularXLimit, highAngularXLimit;
	}

	// A sound the missing art would hold lasts 1 s unless the host says otherwise.
	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f;
		public bool loop;
		bool playing;
		float startedAt;

		// A clip that does not loop ends after its length (in real time, faster with a higher pitch).
		public bool isPlaying
		{
			get
			{
				if (playing && !loop && (clip == null || (Time.realtimeSinceStartup - startedAt) * Math.Abs(pitch) >= clip.length)) playing = false;
				return playing;
			}
		}
		public void Play() { playing = clip != null; startedAt = Time.realtimeSinceStartup; }
		public void Stop() { playing = false; }
	}

	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	// Curves on a Transform's localPosition or localScale are applied while the clip plays; others are kept unused.
	public class AnimationClip : Object
	{
		internal readonly List<(string path, string property, AnimationCurve curve)> curves = new List<(string, string, AnimationCurve)>();
		internal float fixedLength = -1f;
		internal float length
		{
			get
			{
				if (fixedLength >= 0f) return fixedLength;
				float l = 0f;
				foreach (var c in curves) if (c.curve.length > 0) l = Math.Max(l, c.curve[c.curve.length - 1].time);
				return l;
			}
		}
		public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
		{
			curves.RemoveAll(c => c.path == relativePath && c.property == propertyName);
			// Curves for any type but Transform are dropped in this stub. Unity's legacy SetCurve
			// also animates the properties of other components.
			if (curve != null && type == typeof(Transform)) curves.Add((relativePath, propertyName, curve));
		}
	}

	// enabled is the state's playing flag.
	public class AnimationState
	{
		internal AnimationClip clip;
		internal string name;
		internal float time;
		public float weight = 1f;
		public bool enabled;
		public float length { get { return clip.length; } }
		public float normalizedTime
		{
			get { float l = length; return l > 0f ? time / l : 0f; }
			set { time = value * length; }
		}
		internal AnimationState Copy() { return (AnimationState)MemberwiseClone(); }
	}

	// Named clips; a name the missing art would hold gets a blank clip of 0.5 s on first use. Play starts a clip and
	// stops the others; it ends after its length unless the wrap mode loops. The clip list belongs to one component:
	// a copy made by Instantiate takes its own list on first use.
	public class Animation : Behaviour
	{
		class Clips { public Animation owner; public List<AnimationState> states = new List<AnimationState>(); }
		Clips data;
		public WrapMode wrapMode;
		public bool playAutomatically = true;

		List<AnimationState> States
		{
			get
			{
				if (data == null) data = new Clips { owner = this };
				else if (!ReferenceEquals(data.owner, this)) data = new Clips { owner = this, states = data.states.Select(s => s.Copy()).ToList() };
				return data.states;
			}
		}

		AnimationState State(string name)
		{
			var s = States.FirstOrDefault(x => x.name == name);
			if (s == null)
			{
				// A name with no clip gets a blank 0.5 s clip in this stub. Unity's indexer gives
				// null for an unknown name, and Play returns false for it.
				s = new AnimationState { name = name, clip = new AnimationClip { name = name, fixedLength = 0.5f } };
				States.Add(s);
			}
			return s;
		}

		public AnimationState this[string name] { get { return State(name); } }
		public void AddClip(AnimationClip clip, string newName)
		{
			States.RemoveAll(s => s.name == newName);
			States.Add(new AnimationState { name = newName, clip = clip });
		}
		public bool Play(string animation)
		{
			var s = State(animation);
			foreach (var o in States) if (o != s) { o.enabled = false; o.time = 0f; }
			if (!s.enabled) { s.time = 0f; s.enabled = true; }
			s.weight = 1f;
			return true;
		}
		public void Stop() { foreach (var s in States) { s.enabled = false; s.time = 0f; } }
		public bool IsPlaying(string name) { var s = States.FirstOrDefault(x => x.name == name); return s != null && s.enabled; }
		public bool isPlaying { get { return States.Any(s => s.enabled); } }
		public void Sample() { foreach (var s in States.Where(x => x.enabled && x.weight > 0f)) Apply(s.clip, s.time < s.length ? s.time : s.length); }

		// Advances the playing clips of the enabled animations on active objects.
		internal static void Tick(float dt)
		{
			foreach (var go in Engine.objects.ToList())
			{
				if (!go.activeInHierarchy) continue;
				foreach (var a in go.components.OfType<Animation>().ToList())
				{
					if (a.destroyed || !a.enabled || a.data == null) continue;
					foreach (var s in a.States.Where(x => x.enabled).ToList())
					{
						s.time += dt;
						float len = s.length, t = s.time;
						if (a.wrapMode == WrapMode.Loop) t = len > 0f ? t % len : 0f;
						else if (a.wrapMode == WrapMode.PingPong) { t = len > 0f ? t % (2f * len) : 0f; if (t > len) t = 2f * len - t; }
						else if (t >= len)
						{
							t = len;
							if (a.wrapMode != WrapMode.ClampForever) { s.enabled = false; s.time = 0f; }
						}
						if (s.weight > 0f) a.Apply(s.clip, t);
					}
				}
			}
		}

		void Apply(AnimationClip clip, float t)
		{
			foreach (var c in clip.curves)
			{
				Transform target = c.path == "" ? transform : transform.Find(c.path);
				int dot = c.property.LastIndexOf('.');
				if (target == null || dot < 0) continue;
				string prop = c.property.Substring(0, dot), axis = c.property.Substring(dot + 1);
				float v = c.curve.Evaluate(t);
				// Only position and scale curves are applied here. Unity also animates rotation
				// and the other curves a clip holds.
				if (prop == "localPosition" || prop == "m_LocalPosition") target.localPosition = Set(target.localPosition, axis, v);
				else if (prop == "localScale" || prop == "m_LocalScale") target.localScale = Set(target.localScale, axis, v);
			}
		}
		static Vector3 Set(Vector3 p, string axis, float v)
		{
			if (axis == "x") p.x = v; else if (axis == "y") p.y = v; else if (axis == "z") p.z = v;
			return p;
		}
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		/// <summary>
		/// This stub returns the shared material itself. Unity's material getter gives the renderer
		/// its own copy on first use, so changing it here also changes every renderer that shares
		/// it.
		/// </summary>
		public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
		public int lightmapIndex = -1;
		public Vector4 lightmapTilingOffset;
	}
	public class ParticleRenderer : Renderer { }

	// A mesh the missing art would hold is a quad: four vertices.
	public class Mesh : Object
	{
		internal MeshFilter owner;
		Vector3[] verts = new Vector3[4];
		Vector2[] uvs = new Vector2[4];
		public Vector3[] vertices { get { return (Vector3[])verts.Clone(); } }
		public int vertexCount { get { return verts.Length; } }
		public Vector2[] uv { get { return (Vector2[])uvs.Clone(); } set { uvs = (Vector2[])value.Clone(); } }
		internal Mesh Copy() { var m = (Mesh)MemberwiseClone(); m.verts = (Vector3[])verts.Clone(); m.uvs = (Vector2[])uvs.Clone(); return m; }
	}
	// mesh gives this filter its own copy of the shared mesh, as Unity does.
	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		public Mesh mesh
		{
			get
			{
				if (sharedMesh == null || sharedMesh.owner != this)
				{
					Mesh m = sharedMesh != null ? sharedMesh.Copy() : new Mesh();
					m.name = (sharedMesh != null ? sharedMesh.name : name) + " Instance";
					m.owner = this;
					sharedMesh = m;
				}
				return sharedMesh;
			}
		}
	}

	public enum LightType { Spot, Directional, Point, Area }
	public class Light : Behaviour
	{
		public LightType type = LightType.Point;
	}

	public class LensFlare : Behaviour
	{
		public float brightness = 1f;
	}

	// A perspective camera at its transform; the viewport is (0,0) bottom left to (1,1) top right, z the depth.
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public Rect rect = new Rect(0f, 0f, 1f, 1f);
		float aspectSet = -1f;
		public float aspect
		{
			get { return aspectSet > 0f ? aspectSet : Screen.width * rect.width / (Screen.height * rect.height); }
			set { aspectSet = value; }
		}
		float HalfHeight(float depth) { return depth * (float)Math.Tan(fieldOfView * Math.PI / 360.0); }
		public Vector3 ViewportToWorldPoint(Vector3 p)
		{
			float h = HalfHeight(p.z), w = h * aspect;
			return transform.position + transform.rotation * new Vector3((p.x * 2f - 1f) * w, (p.y * 2f - 1f) * h, p.z);
		}
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float h = HalfHeight(l.z), w = h * aspect;
			if (h == 0f) return new Vector3(0.5f, 0.5f, l.z);
			return new Vector3(l.x / w * 0.5f + 0.5f, l.y / h * 0.5f + 0.5f, l.z);
		}
	}

	public class GUIElement : Behaviour { }
	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
		// In pixels from the bottom left: the transform's viewport position and scale, plus pixelInset.
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position, s = transform.lossyScale;
			float w = Screen.width, h = Screen.height;
			return new Rect((p.x - s.x * 0.5f) * w + pixelInset.x, (p.y - s.y * 0.5f) * h + pixelInset.y, s.x * w + pixelInset.width, s.y * h + pixelInset.height);
		}
	}
	public class GUIText : GUIElement
	{
		public string text = "";
		public Color color = Color.white;
		Material mat;
		public Material material { get { if (mat == null) mat = new Material { name = "Font Material" }; return mat; } set { mat = value; } }
	}

	public static class GUI
	{
		public static void Label(Rect position, string text) { }
		public static void Label(Rect position, Texture image) { }
		/// <summary>
		/// This stub never reports a click, and Label draws nothing. Unity's GUI draws these during
		/// OnGUI, and Button returns true on the frame it is clicked.
		/// </summary>
		public static bool Button(Rect position, string text) { return false; }
		public static bool Toggle(Rect position, bool value, string text) { return value; }
	}

	public static class RenderSettings
	{
		public static Color ambientLight;
	}

	public static class StaticBatchingUtility
	{
		/// <summary>
		/// This does nothing in the stub. Unity combines the static children under the root for
		/// batching.
		/// </summary>
		public static void Combine(GameObject staticBatchRoot) { }
	}

	public class ParticleSystem : Component
	{
		bool playing;
		public float emissionRate = 10f, startSize = 1f, startSpeed = 5f, startLifetime = 5f;
		public bool loop = true;
		public bool isPlaying { get { return playing; } }
		/// <summary>
		/// This stub only sets the flag and emits no particles, unlike Unity, which starts
		/// emitting.
		/// </summary>
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public float minEmission = 50f, maxEmission = 50f, minSize = 0.1f, maxSize = 0.1f, minEnergy = 3f, maxEnergy = 3f;
		public Vector3 worldVelocity, localVelocity, rndVelocity;
	}
	public class MeshParticleEmitter : ParticleEmitter { }
	public class ParticleAnimator : Component { public Vector3 force, rndForce; }
}
