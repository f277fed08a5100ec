// The host example: the prefabs that the data assets and scenes name, registered by name for Resources.
using UnityEngine;

public static class Prefabs
{
	public static void Register()
	{
		Karts.RegisterPrefabs();
	}
}
