// Part of the stand-in for the Unity engine's math types: AnimationCurve and Keyframe.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Keyframe
	{
		public float time, value, inTangent, outTangent;
		public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = 0; outTangent = 0; }
		public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
	}

	// Keys kept sorted by time; Hermite interpolation between keys, clamped to the end values outside them.
	public class AnimationCurve
	{
		readonly List<Keyframe> k = new List<Keyframe>();

		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

		public Keyframe[] keys
		{
			get { return k.ToArray(); }
			set { k.Clear(); if (value != null) foreach (Keyframe key in value) AddKey(key); }
		}
		public int length { get { return k.Count; } }
		public Keyframe this[int index] { get { return k[index]; } }

		// Returns the index of the new key, or -1 if a key already sits at that time.
		public int AddKey(Keyframe key)
		{
			int i = 0;
			while (i < k.Count && k[i].time < key.time) i++;
			if (i < k.Count && k[i].time == key.time) return -1;
			k.Insert(i, key);
			return i;
		}

		// Like Unity, gives the new key smooth tangents (the neighbours keep theirs).
		public int AddKey(float time, float value)
		{
			int i = AddKey(new Keyframe(time, value));
			if (i < 0 || k.Count < 2) return i;
			float m;
			if (i == 0) m = Slope(0, 1);
			else if (i == k.Count - 1) m = Slope(i - 1, i);
			else m = 0.5f * Slope(i - 1, i) + 0.5f * Slope(i, i + 1);
			Keyframe key = k[i];
			key.inTangent = key.outTangent = m;
			k[i] = key;
			return i;
		}
		float Slope(int a, int b)
		{
			float dx = k[b].time - k[a].time;
			return dx != 0 ? (k[b].value - k[a].value) / dx : 0;
		}

		public float Evaluate(float time)
		{
			if (k.Count == 0) return 0;
			if (time <= k[0].time) return k[0].value;
			int last = k.Count - 1;
			if (time >= k[last].time) return k[last].value;
			int i = 1;
			while (k[i].time < time) i++;
			Keyframe a = k[i - 1], b = k[i];
			float dx = b.time - a.time;
			if (float.IsInfinity(a.outTangent) || float.IsInfinity(b.inTangent)) return a.value; // stepped
			float t = (time - a.time) / dx, t2 = t * t, t3 = t2 * t;
			return (2 * t3 - 3 * t2 + 1) * a.value + (t3 - 2 * t2 + t) * a.outTangent * dx
				+ (t3 - t2) * b.inTangent * dx + (-2 * t3 + 3 * t2) * b.value;
		}
	}
}
