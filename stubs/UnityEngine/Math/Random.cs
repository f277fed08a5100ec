// Stand-in for Unity's Random (UnityEngine), written for this project's scripts.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random sRng = new System.Random();

		// In [0, 1], both ends included.
		public static float value { get { return sRng.Next(0, 0x1000001) / (float)0x1000000; } }

		// Max excluded; min returned when the range is empty.
		public static int Range(int min, int max)
		{
			if (min < max) return sRng.Next(min, max);
			if (min > max) return max + 1 + sRng.Next(min - max);
			return min;
		}

		// Both ends included.
		public static float Range(float min, float max) { return min + (max - min) * value; }
	}
}
