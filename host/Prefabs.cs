// The host example: the prefabs that the data assets and scenes name, registered by name for Resources.
using UnityEngine;

public static class Prefabs
{
	public static void Register()
	{
		Karts.RegisterPrefabs();
		World.RegisterPrefabs();
		WorldModes.RegisterPrefabs();
		Features.RegisterPrefabs();
		ItemProps.RegisterPrefabs();
		Build.Prefab("UIAchievementDialog", AchievementDialog);
		Build.Prefab("UIDay", Scenes.Day);
		Keys.RegisterPrefabs();
	}

	// The notice AchievementManager shows when an achievement is earned (AchieveConfig.prefabAchievement).
	static void AchievementDialog(GameObject go)
	{
		UIAchievementDialog dialog = go.AddComponent<UIAchievementDialog>();
		dialog.spriteAchievement = Build.Sprite("spriteAchievement", go.transform, "");
		dialog.txtAchievement = Build.Label("txtAchievement", go.transform, "");
		dialog.particleObtain = Build.Obj("particleObtain", go.transform, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
		dialog.particleObtain.gameObject.SetActive(false);
		dialog.twPosition = go.AddComponent<TweenPosition>();
		dialog.twPosition.from = new Vector3(0f, 400f, 0f);
		dialog.twPosition.to = new Vector3(0f, 250f, 0f);
		dialog.twPosition.duration = 0.3f;
		dialog.twPosition.enabled = false;
		dialog.audioAchievement = Build.Clip<AudioClip>("sfx_achievement");
		go.SetActive(false);
	}
}
