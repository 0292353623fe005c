// Stand-in for Unity's AnimationCurve and Keyframe: keys evaluated by cubic Hermite with the keys' tangents.
using System;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Keeps the curve's keys sorted by time and evaluates between the two keys around t by cubic
	/// Hermite, holding the first or last key's value outside their range.
	/// </summary>
	[Serializable]
	public struct Keyframe
	{
		public float time, value, inTangent, outTangent;
		public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
	}

	[Serializable]
	public class AnimationCurve
	{
		[SerializeField] Keyframe[] m_Keys = new Keyframe[0];
		public AnimationCurve() { }
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
		public Keyframe[] keys { get => (Keyframe[])m_Keys.Clone(); set => m_Keys = value.OrderBy(k => k.time).ToArray(); }
		public float Evaluate(float t)
		{
			var k = m_Keys;
			if (k.Length == 0) return 0;
			if (t <= k[0].time) return k[0].value;
			int i = 1;
			while (i < k.Length && k[i].time < t) i++;
			if (i == k.Length) return k[i - 1].value;
			Keyframe a = k[i - 1], b = k[i];
			float dt = b.time - a.time, s = (t - a.time) / dt, s2 = s * s, s3 = s2 * s;
			return (2 * s3 - 3 * s2 + 1) * a.value + (s3 - 2 * s2 + s) * dt * a.outTangent + (3 * s2 - 2 * s3) * b.value + (s3 - s2) * dt * b.inTangent;
		}
	}
}
