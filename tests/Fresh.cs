using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as a new player would: its own PlayerPrefs file, no objects, and the game's statics as a fresh
// process finds them (zeroed, then their static initializers run again).
public static class Fresh
{
	const BindingFlags Statics = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

	public static string Prefs()
	{
		string prefs = Path.Combine(Path.GetTempPath(), "kart-tests-" + Guid.NewGuid().ToString("N") + ".txt");
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefs);
		return prefs;
	}

	// A restart of the program: the saved PlayerPrefs file stays.
	public static void Restart()
	{
		Host.Reset();
		Type[] types = typeof(KartGameManager).Assembly.GetTypes();
		foreach (Type t in types)
		{
			if (t.ContainsGenericParameters) continue;
			foreach (FieldInfo f in t.GetFields(Statics))
				if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
		}
		foreach (Type t in types)
			if (!t.ContainsGenericParameters && t.TypeInitializer != null)
				RunAgain(t.TypeInitializer);
		Host.Load();
	}

	// A new player's first start.
	public static void Start()
	{
		Prefs();
		Restart();
	}

	// A solo race on the given scene, track and schedule entry, as the loading screen leaves the game's statics.
	public static GameObject Race(string scene, int track, int schedule)
	{
		Start();
		KartGameManager.sMode = KartGameManager.Mode_P1;
		KartGameManager.sWorld = scene == "World1" ? 0 : 1;
		KartGameManager.sTrackId = track;
		KartGameManager.sTrackDifficulty = KartGameManager.Difficulty_Easy;
		KartGameManager.sSchedule = schedule;
		KartGameManager.sAICount = 3;
		Engine.Load(scene);
		Host.Wait(0.1f);
		return Host.Find(KartGameManager.Kart_P1);
	}

	// Reflection does not run a type initializer twice; a call emitted to it does.
	static void RunAgain(ConstructorInfo cctor)
	{
		System.Reflection.Emit.DynamicMethod m = new System.Reflection.Emit.DynamicMethod("rerun", null, null, cctor.DeclaringType.Module, true);
		System.Reflection.Emit.ILGenerator il = m.GetILGenerator();
		il.Emit(System.Reflection.Emit.OpCodes.Call, cctor);
		il.Emit(System.Reflection.Emit.OpCodes.Ret);
		m.Invoke(null, null);
	}
}
