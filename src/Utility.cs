using UnityEngine;

public static class Utility
{
	/// <summary>
	/// Instantiates prefab under parent at the given local position and rotation, and returns the copy.
	/// </summary>
	public static T CreateInstance<T>(T prefab, Transform parent, Vector3 localPos, Quaternion localRot) where T : Component
	{
		T instance = Object.Instantiate(prefab) as T;
		Transform t = instance.transform;
		t.parent = parent;
		t.localPosition = localPos;
		t.localRotation = localRot;
		return instance;
	}
}
