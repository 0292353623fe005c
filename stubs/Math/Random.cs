// Stand-in for Unity's Random: a seedable System.Random behind Unity's static API.
namespace UnityEngine
{
	public static class Random
	{
		static int s = System.Environment.TickCount;
		static System.Random rng = new System.Random(s);
		public static int seed { get => s; set { s = value; rng = new System.Random(value); } }
		public static float value => (float)rng.NextDouble();
		public static float Range(float min, float max) => min + (max - min) * value;
		public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
	}
}
