// The host example: the kart prefabs (skeletons and parts) and the route karts drive on.
using UnityEngine;

public static class Karts
{
	// Registers the kart skeletons and part prefabs that src/Resources/KartComponents.json names.
	public static void RegisterPrefabs()
	{
	}

	// A flat ground box on the ground layer and a closed route of NSCheckPoint triggers through points.
	public static NSRouteManager Route(Transform parent, Vector3[] points)
	{
		return null;
	}
}
