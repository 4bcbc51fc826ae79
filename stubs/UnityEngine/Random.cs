// Stand-in for the Unity engine: Random (seedable pseudo-random numbers over System.Random).
namespace UnityEngine
{
	public static class Random
	{
		static System.Random generator = new System.Random(0);

		// Restarts the sequence; the host seeds 0 on reset.
		public static void InitState(int seed)
		{
			generator = new System.Random(seed);
		}

		// min inclusive, max exclusive; min when they are equal.
		public static int Range(int min, int max)
		{
			if (max > min)
			{
				return (int)(min + (long)(generator.NextDouble() * ((long)max - min)));
			}
			if (max < min)
			{
				return (int)(min - (long)(generator.NextDouble() * ((long)min - max)));
			}
			return min;
		}

		// Both ends inclusive.
		public static float Range(float min, float max)
		{
			float t = generator.Next(0, (1 << 24) + 1) / (float)(1 << 24);
			return min + (max - min) * t;
		}
	}
}
