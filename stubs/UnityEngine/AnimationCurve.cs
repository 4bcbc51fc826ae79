// Stand-in for the Unity engine: AnimationCurve and Keyframe (cubic Hermite between keys, held flat outside them).
namespace UnityEngine
{
	public struct Keyframe
	{
		public float time;
		public float value;
		public float inTangent;
		public float outTangent;

		public Keyframe(float time, float value, float inTangent, float outTangent)
		{
			this.time = time;
			this.value = value;
			this.inTangent = inTangent;
			this.outTangent = outTangent;
		}
	}

	public class AnimationCurve
	{
		Keyframe[] keyframes;

		// Keys in any order; kept sorted by time.
		public AnimationCurve(params Keyframe[] keys)
		{
			keyframes = keys == null ? new Keyframe[0] : (Keyframe[])keys.Clone();
			System.Array.Sort(keyframes, (p, q) => p.time.CompareTo(q.time));
		}

		public float Evaluate(float time)
		{
			int n = keyframes.Length;
			if (n == 0)
			{
				return 0f;
			}
			if (time <= keyframes[0].time)
			{
				return keyframes[0].value;
			}
			if (time >= keyframes[n - 1].time)
			{
				return keyframes[n - 1].value;
			}
			int i = 1;
			while (keyframes[i].time < time)
			{
				i++;
			}
			Keyframe k0 = keyframes[i - 1];
			Keyframe k1 = keyframes[i];
			float dt = k1.time - k0.time;
			if (dt <= 0f)
			{
				return k1.value;
			}
			// An infinite tangent makes a step: hold the left key's value.
			if (float.IsInfinity(k0.outTangent) || float.IsInfinity(k1.inTangent))
			{
				return k0.value;
			}
			float s = (time - k0.time) / dt;
			float s2 = s * s;
			float s3 = s2 * s;
			float h00 = 2f * s3 - 3f * s2 + 1f;
			float h10 = s3 - 2f * s2 + s;
			float h01 = -2f * s3 + 3f * s2;
			float h11 = s3 - s2;
			return h00 * k0.value + h10 * dt * k0.outTangent + h01 * k1.value + h11 * dt * k1.inTangent;
		}
	}
}
