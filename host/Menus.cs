// The host example: the scenes between the main menu and the race — UISelectedCup (track, players, difficulty),
// UISelectedCar (parts, driver, buying) and UILoading (mode info and key hints, then the race world).
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	static readonly string[] sModeInfos = { "infoLaps", "infoTime", "infoGold", "infoBoss", "infoSurvival" };

	static void LoadLoading()
	{
		GameObject root = Build.Obj("UILoading", null);
		UILoading loading = root.AddComponent<UILoading>();
		GameObject hint = Build.Obj("groupHint", root.transform);
		loading.groupHint = hint;
		loading.spriteMode = Build.Sprite("spriteMode", hint.transform, "");
		loading.txtModeName = Build.LocalizedLabel("txtModeName", hint.transform, "");
		loading.rootModeInfos = new GameObject[sModeInfos.Length];
		for (int i = 0; i < sModeInfos.Length; i++) loading.rootModeInfos[i] = Build.Obj(sModeInfos[i], hint.transform);
		// The key hints: one layout for a solo race, one for two players (playerModes indexed by sMode).
		GameObject solo = Build.Obj("soloKeys", hint.transform);
		GameObject duo = Build.Obj("doubleKeys", hint.transform);
		loading.playerModes = new GameObject[] { solo, duo };
		UILoading.SoloKeyRefers soloKeys = new UILoading.SoloKeyRefers();
		KeyRefers(soloKeys, typeof(UILoading.SoloKeyRefers), solo.transform, "Solo");
		loading.soloKeys = soloKeys;
		UILoading.DoubleKeyRefers doubleKeys = new UILoading.DoubleKeyRefers();
		KeyRefers(doubleKeys, typeof(UILoading.SoloKeyRefers), duo.transform, "P1");
		KeyRefers(doubleKeys, typeof(UILoading.DoubleKeyRefers), duo.transform, "");
		loading.doubleKeys = doubleKeys;
	}

	// The key fields a type declares, each a UIKeyRefer that shows the saved key in its label and takes no clicks.
	static void KeyRefers(object keys, System.Type type, Transform parent, string prefix)
	{
		foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			string name = prefix + char.ToUpper(f.Name[0]) + f.Name.Substring(1);
			UIKeyRefer key = Build.Obj("key" + name, parent).AddComponent<UIKeyRefer>();
			key.editable = false;
			key.txtKey = Build.Label("txt" + name, key.transform, "");
			f.SetValue(keys, key);
		}
	}
}
