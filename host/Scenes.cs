// The host example: one loader per scene name. Each builds that scene's objects with the project's components and
// sets the public fields the way the scene file would — only what the scene's code reads; art is a blank placeholder.
using System;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Host.Load opens this scene first, and the same name keys its loader in Engine.sScenes.
	/// </summary>
	public const string Startup = "Startup";

	/// <summary>
	/// Fills Engine.sScenes, the name-to-loader table that Engine.Load and the `load` command look
	/// up. Assigning by name replaces any loader already under that name. Tools.Register adds the
	/// tool scenes to the same table.
	/// </summary>
	public static void Register()
	{
		Engine.sScenes[Startup] = LoadStartup;
		Engine.sScenes["UISplash"] = LoadSplash;
		Engine.sScenes["UIMainMenu"] = LoadMainMenu;
		Engine.sScenes["World1"] = World.Load;
		Engine.sScenes["World2"] = World.Load;
		Engine.sScenes["UILoading"] = LoadLoading;
		Engine.sScenes["UISelectedCup"] = LoadSelectedCup;
		Engine.sScenes["UISelectedCar"] = LoadSelectedCar;
		Engine.sScenes["UIClearance"] = LoadClearance;
		Engine.sScenes["UIAchievement"] = LoadAchievement;
		Tools.Register();
	}

	static void LoadStartup()
	{
		// Host.Load steps one frame after loading this scene, and that frame moves on to the
		// splash, so only these two objects are built here.
		Build.Obj("EngineLogic", null, typeof(NSEngineLogic));
		// GlobalSystem keeps itself across loads, so it is built once, here.
		Build.Obj("GlobalSystem", null, typeof(GlobalSystem));
	}

	static void LoadSplash()
	{
		// The splash root carries UISplash and also receives its buttons' messages, so `click
		// btnStart` ends in the gameStart method on that root.
		GameObject root = Build.Obj("UISplash", null);
		UISplash splash = root.AddComponent<UISplash>();
		splash.swQuality = QualitySwitch(root.transform);
		splash.swMusic = Build.Switch("swMusic", root.transform, "music_on", "music_off");
		splash.swSfx = Build.Switch("swSfx", root.transform, "sfx_on", "sfx_off");
		splash.musicBackground = Build.Clip<AudioClip>("bgm_splash");
		Build.Button("btnStart", root.transform, root, "gameStart");
		Build.Button("btnHowToPlay", root.transform, root, "howToPlay");
		Flags(root.transform);
	}

	/// <summary>
	/// Shared by the splash and the main menu, so both offer the same six states, quality_0 to
	/// quality_5.
	/// </summary>
	public static UISwitchEx QualitySwitch(Transform parent)
	{
		return Build.Switch("swQuality", parent, "quality_0", "quality_1", "quality_2", "quality_3", "quality_4", "quality_5");
	}

	static void LoadMainMenu()
	{
		// The UI objects hang under UIMainMenu, but every button targets the separate
		// MainMenuLogic object, so its clicks reach NSMainmenuLogic.
		GameObject ui = Build.Obj("UIMainMenu", null);
		GameObject logicGo = Build.Obj("MainMenuLogic", null);
		NSMainmenuLogic logic = logicGo.AddComponent<NSMainmenuLogic>();
		logic.swQuality = QualitySwitch(ui.transform);
		logic.swMusic = Build.Switch("swMusic", ui.transform, "music_on", "music_off");
		logic.swSfx = Build.Switch("swSfx", ui.transform, "sfx_on", "sfx_off");
		logic.musicBackground = Build.Clip<AudioClip>("bgm_mainmenu");
		Build.Button("btnRace", ui.transform, logicGo, "buttonClick");
		Build.Button("btnMenu", ui.transform, logicGo, "menuClick");
		Build.Button("btnAttend", ui.transform, logicGo, "attendClick");
		Build.Button("btnAchievement", ui.transform, logicGo, "achievementClick");
		// Attendance reads the UIDay prefab through Resources.Load, so Prefabs.Register must run
		// before this scene loads, as Host.Reset does.
		logic.uiAttend = Attendance(ui.transform);
		Mission(ui.transform);

		// The attract-mode track: karts start on the route and the camera follows one of them.
		Vector3[] route = { new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 60f), new Vector3(40f, 0f, 100f), new Vector3(80f, 0f, 60f), new Vector3(80f, 0f, 0f), new Vector3(40f, 0f, -40f) };
		Karts.Route(null, route);
		logic.kartStarts = new Transform[3];
		for (int i = 0; i < logic.kartStarts.Length; i++)
		{
			// The starts stagger to the right and back: i=0 sits at (-3,0,-8), i=1 at (0,0,-11)
			// and i=2 at (3,0,-14), behind the route's first point at the origin.
			logic.kartStarts[i] = Build.Obj("KartStart" + i, null, new Vector3(-3f + 3f * i, 0f, -8f - 3f * i)).transform;
		}
		GameObject cam = Build.Obj("KartCamera", null, typeof(Camera));
		// The MainCamera tag is what Camera.main looks for.
		cam.tag = "MainCamera";
		logic.kartCamera = cam.AddComponent<CameraController>();
		logic.kartCamera.m_Camera = cam.GetComponent<Camera>();
	}

	// The daily challenge's panel with its countdown.
	static UIDailyMission Mission(Transform parent)
	{
		// The tween is disabled so the panel does not slide when the scene loads.
		GameObject go = Build.Obj("UIDailyMission", parent, typeof(TweenPosition));
		go.GetComponent<TweenPosition>().enabled = false;
		UIDailyMission mission = go.AddComponent<UIDailyMission>();
		mission.uiShowArrow = Build.Obj("arrow", go.transform).transform;
		// btnChallenge gets a UIButton so it can be disabled, and Host.Click turns down clicks on
		// a disabled UIButton.
		mission.btnChallenge = Build.Button("btnChallenge", go.transform, go, "challengeClick").AddComponent<UIButton>();
		Build.Button("btnMission", go.transform, go, "buttonClick");
		// The countdown and the level details sit under two separate roots, unknowRoot and
		// levelRoot.
		mission.unknowRoot = Build.Obj("unknowRoot", go.transform);
		mission.spriteUnknow = Build.Sprite("spriteUnknow", mission.unknowRoot.transform, "unknow");
		mission.txtLeftTime = Build.Label("txtLeftTime", mission.unknowRoot.transform, "");
		mission.levelRoot = Build.Obj("levelRoot", go.transform);
		mission.spriteLevel = Build.Sprite("spriteLevel", mission.levelRoot.transform, "");
		mission.spriteModes = new UISprite[3];
		for (int i = 0; i < 3; i++) mission.spriteModes[i] = Build.Sprite("spriteMode" + i, mission.levelRoot.transform, "");
		mission.txtLevelName = Build.LocalizedLabel("txtLevelName", mission.levelRoot.transform, UIDefs.LV_NAME_IDS[0]);
		mission.mask = Build.Obj("mask", go.transform);
		// The mask starts hidden.
		mission.mask.SetActive(false);
		return mission;
	}
}
