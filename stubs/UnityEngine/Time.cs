// Stand-in for Unity's Time, Debug and Application (UnityEngine): clocks from the frame loop, log to standard output, scene loading.
using System;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get { return sInFixed ? fixedDeltaTime : sDelta; } }
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1f;
		public static float realtimeSinceStartup { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static int frameCount { get; private set; }
		internal static bool sInFixed;
		static float sDelta;

		internal static void Reset() { time = 0f; sDelta = 0f; timeScale = 1f; fixedDeltaTime = 0.02f; realtimeSinceStartup = 0f; frameCount = 0; }
		internal static void BeginFrame(float dt)
		{
			unscaledDeltaTime = dt;
			sDelta = dt * timeScale;
			time += sDelta;
			realtimeSinceStartup += dt;
		}
		internal static void EndFrame() { frameCount++; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		/// <summary>
		/// Both DrawLine overloads do nothing here; Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
	}

	public static class Application
	{
		public static bool isPlaying { get { return true; } }
		public static string loadedLevelName { get { return Engine.sLoadedLevel; } }
		public static void LoadLevel(string name) { Engine.RequestLoad(name); }
		public static AsyncOperation LoadLevelAsync(string name) { return Engine.RequestLoad(name); }
		public static bool CanStreamedLevelBeLoaded(string name) { return Engine.sScenes.ContainsKey(name); }
		public static void ExternalEval(string script) { }
	}
}
