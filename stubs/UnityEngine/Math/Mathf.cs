// Stand-in for Unity's Mathf (UnityEngine), written for this project's scripts.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Mostly forwards to MathF; Sign treats zero as positive, the params forms of Min and Max
	/// return 0 for no values, Lerp clamps t to 0..1, and MoveTowards lands exactly on the target
	/// once within maxDelta.
	/// </summary>
	public static class Mathf
	{
		public const float PI = MathF.PI;
		public const float Infinity = float.PositiveInfinity;
		public const float Deg2Rad = MathF.PI / 180f;
		public const float Rad2Deg = 180f / MathF.PI;

		public static float Sin(float f) { return MathF.Sin(f); }
		public static float Tan(float f) { return MathF.Tan(f); }
		public static float Acos(float f) { return MathF.Acos(f); }
		public static float Atan2(float y, float x) { return MathF.Atan2(y, x); }
		public static float Sqrt(float f) { return MathF.Sqrt(f); }
		public static float Pow(float f, float p) { return MathF.Pow(f, p); }
		public static float Floor(float f) { return MathF.Floor(f); }
		public static float Round(float f) { return MathF.Round(f); }
		public static float Sign(float f) { return f >= 0f ? 1f : -1f; }

		public static float Abs(float f) { return MathF.Abs(f); }
		public static int Abs(int v) { return Math.Abs(v); }
		public static float Min(float a, float b) { return a < b ? a : b; }
		public static int Min(int a, int b) { return a < b ? a : b; }
		public static float Max(float a, float b) { return a > b ? a : b; }
		public static int Max(int a, int b) { return a > b ? a : b; }
		public static float Min(params float[] values)
		{
			if (values.Length == 0) return 0f;
			float m = values[0];
			for (int i = 1; i < values.Length; i++) if (values[i] < m) m = values[i];
			return m;
		}
		public static int Min(params int[] values)
		{
			if (values.Length == 0) return 0;
			int m = values[0];
			for (int i = 1; i < values.Length; i++) if (values[i] < m) m = values[i];
			return m;
		}
		public static float Max(params float[] values)
		{
			if (values.Length == 0) return 0f;
			float m = values[0];
			for (int i = 1; i < values.Length; i++) if (values[i] > m) m = values[i];
			return m;
		}
		public static int Max(params int[] values)
		{
			if (values.Length == 0) return 0;
			int m = values[0];
			for (int i = 1; i < values.Length; i++) if (values[i] > m) m = values[i];
			return m;
		}

		public static float Clamp(float v, float min, float max) { return v < min ? min : (v > max ? max : v); }
		public static int Clamp(int v, int min, int max) { return v < min ? min : (v > max ? max : v); }
		public static float Clamp01(float v) { return v < 0f ? 0f : (v > 1f ? 1f : v); }

		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }

		public static float MoveTowards(float current, float target, float maxDelta)
		{
			if (Abs(target - current) <= maxDelta) return target;
			return current + Sign(target - current) * maxDelta;
		}
	}
}
