using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as a new player would: its own PlayerPrefs file, no objects, and the game's statics as a fresh start finds them.
public static class Fresh
{
	public static string Start()
	{
		string prefs = Path.Combine(Path.GetTempPath(), "kart-tests-" + Guid.NewGuid().ToString("N") + ".txt");
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefs);
		Engine.Reset();
		SetStatic(typeof(PlayerArchives), "_instance", null);
		return prefs;
	}

	public static void SetStatic(Type type, string field, object value)
	{
		type.GetField(field, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).SetValue(null, value);
	}
}
