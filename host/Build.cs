// The host example: builds objects the way a scene or prefab file holds them (local transform, components, fields).
using System;
using System.Reflection;
using UnityEngine;

public static class Build
{
	public static GameObject Obj(string name, Transform parent, params Type[] components)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent;
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
			go.transform.localScale = Vector3.one;
		}
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	public static GameObject Obj(string name, Transform parent, Vector3 localPosition, params Type[] components)
	{
		GameObject go = Obj(name, parent, components);
		go.transform.localPosition = localPosition;
		return go;
	}

	// A prefab: built as an asset (never awoken), registered for Resources under its name.
	public static GameObject Prefab(string name, Action<GameObject> fill)
	{
		bool was = Engine.sBuildingAssets;
		Engine.sBuildingAssets = true;
		GameObject go = new GameObject(name);
		fill(go);
		Engine.sBuildingAssets = was;
		Resources.sRegistered[name] = go;
		return go;
	}

	public static UILabel Label(string name, Transform parent, string text)
	{
		UILabel label = Obj(name, parent, typeof(UILabel)).GetComponent<UILabel>();
		label.text = text;
		return label;
	}

	// A label the scene marks as localized: its text is the localization id until the label is first enabled.
	public static UILabel LocalizedLabel(string name, Transform parent, string id)
	{
		UILabelEx label = Obj(name, parent, typeof(UILabelEx)).GetComponent<UILabelEx>();
		typeof(UILabelEx).GetField("m_Localized", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(label, true);
		label.text = id;
		return label;
	}

	public static UISprite Sprite(string name, Transform parent, string spriteName)
	{
		UISprite sprite = Obj(name, parent, typeof(UISprite)).GetComponent<UISprite>();
		sprite.spriteName = spriteName;
		return sprite;
	}

	// A button wired as the scene wires it: a click sends functionName to target.
	public static GameObject Button(string name, Transform parent, GameObject target, string functionName)
	{
		GameObject go = Obj(name, parent, typeof(UIButtonMessage));
		UIButtonMessage msg = go.GetComponent<UIButtonMessage>();
		msg.target = target;
		msg.functionName = functionName;
		return go;
	}

	// A UISwitchEx with one sprite per state.
	public static UISwitchEx Switch(string name, Transform parent, params string[] states)
	{
		GameObject go = Obj(name, parent);
		UISprite[] sprites = new UISprite[states.Length];
		for (int i = 0; i < states.Length; i++) sprites[i] = Sprite(name + "_" + states[i], go.transform, states[i]);
		UISwitchEx sw = go.AddComponent<UISwitchEx>();
		sw.selectedSprites = sprites;
		return sw;
	}

	public static T Clip<T>(string name) where T : UnityEngine.Object, new()
	{
		T clip = new T();
		clip.name = name;
		return clip;
	}
}
