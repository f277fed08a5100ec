// The host example: the race scenes World1 and World2 (one builder). The track holds a flat ground box, a closed route
// of checkpoints and, per track id, a StartLine and the gadget groups; then the cameras and the intro, traffic lights,
// HUD, hints, masks, pause menu and results that KartGameManager and its judger read. Art is a blank placeholder.
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the race scene from code. RegisterPrefabs must run before Load, because Load reads
/// "FistRocketHintEffect" back through Resources.Load and casts it. If nothing loads under that
/// name, the cast gives null and the GetComponent call on it throws. Load fills one KartGameManager
/// with every camera, widget and track object, then hands it on to the mode, feature and race
/// builders.
/// </summary>
public static class World
{
	/// <summary>
	/// Sizes every per-track array and the camera clip loop. The code after the track loop reads
	/// indices 0 to 2 directly, so a value below 3 makes those reads go out of range.
	/// </summary>
	const int kTracks = 3;
	// The camera's walk over the track before the race: the clip KartGameManager plays, "CW" + world + track.
	const float kCameraWalk = 6f;
	// The route: the head at the origin on a straight heading +z; the grid stands behind it.
	static readonly Vector3[] sRoute = {
		new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 40f), new Vector3(30f, 0f, 70f), new Vector3(70f, 0f, 70f),
		new Vector3(100f, 0f, 40f), new Vector3(100f, 0f, -40f), new Vector3(70f, 0f, -70f), new Vector3(30f, 0f, -70f),
		new Vector3(0f, 0f, -40f) };

	public static void RegisterPrefabs()
	{
		// The arrow that warns a player of a fist rocket coming (KartGameManager.m_FistRocketHintEffectPrefab).
		Build.Prefab("FistRocketHintEffect", go =>
		{
			// The hint component gets its sprite and its empty label as children of the prefab
			// object that Build.Prefab passes in.
			FistRocketHintEffect hint = go.AddComponent<FistRocketHintEffect>();
			hint.m_Spr = Build.Sprite("m_Spr", go.transform, "rocket_hint");
			hint.m_Lbl = Build.Label("m_Lbl", go.transform, "");
		});
	}

	public static void Load()
	{
		Transform ui = Build.Obj("UI", null).transform;
		// Each camera rig is built with its own target type, so the two rigs differ only in whom
		// they follow and in the MainCamera tag.
		CameraController cameraP1 = Camera("CameraP1", CameraController.TargetType.P1);
		CameraController cameraP2 = Camera("CameraP2", CameraController.TargetType.P2);
		// Only P1's camera is live at first; the P2 rig and its item slot below start inactive.
		cameraP2.gameObject.SetActive(false);

		// The in-race HUD (m_UIPanel): the judger shows it while driving.
		GameObject hud = Build.Obj("HUD", ui);
		// The solo set is built without the p2 widgets, and the double set is built with them.
		UIModeRefs modes = new UIModeRefs();
		modes.m_p1UIRef = Modes("SoloModes", hud.transform, false);
		modes.m_p2UIRef = Modes("DoubleModes", hud.transform, true);
		ItemUIContainer slotP1 = ItemSlot("ItemSlotP1", hud.transform);
		ItemUIContainer slotP2 = ItemSlot("ItemSlotP2", hud.transform);
		slotP2.gameObject.SetActive(false);
		UIPauseRefer pauseRefer = Build.Obj("PauseRefer", hud.transform).AddComponent<UIPauseRefer>();
		pauseRefer.rootSolePause = Build.Obj("rootSolePause", pauseRefer.transform);
		pauseRefer.rootDoublePause = Build.Obj("rootDoublePause", pauseRefer.transform);
		// Index 0 is the solo key hint and index 1 is the double one; each label sits under its
		// own root.
		pauseRefer.txtPauseKeyHints = new UILabel[] {
			Build.Label("txtPauseKeySolo", pauseRefer.rootSolePause.transform, ""),
			Build.Label("txtPauseKeyDouble", pauseRefer.rootDoublePause.transform, "") };
		// The pause menu receives the HUD so that it can hide the HUD while it is open.
		UIGamePause pause = Pause(ui, hud);
		Build.Obj("btnPause", hud.transform, typeof(UIPauseHandler)).GetComponent<UIPauseHandler>().gameMenu = pause;

		// The route is built first and the manager lives on its object. WorldModes.Load later
		// walks this route from ckPointHeads[0], so the route must exist before that call.
		NSRouteManager route = Karts.Route(null, sRoute);
		KartGameManager game = route.gameObject.AddComponent<KartGameManager>();
		game.m_RouteManager = route;
		game.m_CameraP1 = cameraP1;
		game.m_CameraP2 = cameraP2;
		game.m_UIPanel = hud.transform;
		game.m_ModeRefs = modes;
		game.m_ItemUIContainerP1 = slotP1;
		game.m_ItemUIContainerP2 = slotP2;
		game.txtPauseRefer = pauseRefer;
		game.m_UiGamePause = pause;
		game.m_SmokeMaskP1 = SmokeMask("SmokeMaskP1", ui);
		game.m_SmokeMaskP2 = SmokeMask("SmokeMaskP2", ui);
		game.m_UIWaterMaskP1 = WaterMask("WaterMaskP1", ui);
		game.m_UIWaterMaskP2 = WaterMask("WaterMaskP2", ui);
		game.m_UiIntro = Intro(ui);
		game.m_TrafficLights = TrafficLights(ui);
		game.soloWrongWayHint = WrongWayHint("SoloWrongWayHint", ui, false);
		game.doubleWrongWayHint = WrongWayHint("DoubleWrongWayHint", ui, true);
		game.m_BlackMask = BlackMask(ui);
		game.mStatistics = Statistics(ui);
		// The hint prefab is used by component, not by object: the manager keeps the
		// FistRocketHintEffect found on the loaded prefab.
		game.m_FistRocketHintEffectPrefab = ((GameObject)Resources.Load("FistRocketHintEffect")).GetComponent<FistRocketHintEffect>();
		game.m_AudioReference = Audio();

		// Per track: its own objects, its StartLine on the head and its item bubbles, golds and clocks.
		GameObject[] tracks = new GameObject[kTracks];
		StartLine[] lines = new StartLine[kTracks];
		game.m_Bubbles = new GameObject[kTracks];
		game.m_Golds = new GameObject[kTracks];
		game.m_Clocks = new GameObject[kTracks];
		for (int i = 0; i < kTracks; i++)
		{
			// Each track root is top-level, so the manager can toggle a whole track by its entry
			// in the matching TrackNObjects array.
			tracks[i] = Build.Obj("Track" + (i + 1), null);
			// The grid places four karts to a row, with slots and rows both 3 units apart.
			lines[i] = Build.Obj("StartLine", tracks[i].transform, typeof(StartLine)).GetComponent<StartLine>();
			lines[i].m_XMode = StartLine.XMode.LeftToRight;
			lines[i].m_CountPerLine = 4;
			lines[i].m_XInterval = 3f;
			lines[i].m_ZInterval = 3f;
			game.m_Bubbles[i] = Build.Obj("Bubbles", tracks[i].transform);
			// Every track gets bubbles along the same route points, because the route is shared.
			ItemProps.Bubbles(game.m_Bubbles[i], sRoute);
			// Golds and Clocks are left empty here. WorldModes.Load fills m_Golds[t] for each
			// index of m_Clocks, so the two arrays must be the same length.
			game.m_Golds[i] = Build.Obj("Golds", tracks[i].transform);
			game.m_Clocks[i] = Build.Obj("Clocks", tracks[i].transform);
		}
		game.m_Track1Objects = new GameObject[] { tracks[0] };
		game.m_Track2Objects = new GameObject[] { tracks[1] };
		game.m_Track3Objects = new GameObject[] { tracks[2] };
		// All three shared-object fields point to one empty array, which means no object belongs
		// to two tracks.
		game.m_Track1And2Objects = game.m_Track1And3Objects = game.m_Track2And3Objects = new GameObject[0];
		game.m_Track1StartLine = lines[0];
		game.m_Track2StartLine = lines[1];
		game.m_Track3StartLine = lines[2];
		// This step must come after every field above is set. It reads the route, the clock and
		// gold roots, and the mode refs.
		WorldModes.Load(game);
		Features.Place(game);
		Race.Load(game, hud.transform);
	}

	// A player's camera rig: the controller with the intro walk clips, effects and the camera itself as a child.
	static CameraController Camera(string name, CameraController.TargetType type)
	{
		// The rig starts at (50, 40, -100) and is tilted 20 degrees down. Its Animation component
		// holds the intro walk clips.
		GameObject go = Build.Obj(name, null, new Vector3(50f, 40f, -100f), typeof(Animation));
		go.transform.localRotation = Quaternion.Euler(20f, 0f, 0f);
		CameraController controller = go.AddComponent<CameraController>();
		controller.m_TargetType = type;
		GameObject cam = Build.Obj("Camera", go.transform, typeof(Camera), typeof(JackOnTheCamera));
		// Only P1's camera is tagged MainCamera, so Camera.main resolves to P1.
		if (type == CameraController.TargetType.P1) cam.tag = "MainCamera";
		cam.GetComponent<JackOnTheCamera>().m_Duration = 0.5f;
		// The camera effect is built disabled, with a 0.5-second duration.
		cam.GetComponent<JackOnTheCamera>().enabled = false;
		controller.m_Camera = cam.GetComponent<Camera>();
		for (int w = 1; w <= 2; w++)
			for (int t = 1; t <= kTracks; t++)
			{
				// The clip names are zero-padded to two digits each, so world 1, track 3 gives
				// "CW0103". The loop adds six clips, each added under its own name.
				AnimationClip clip = Build.Clip<AnimationClip>(string.Format("CW{0:D2}{1:D2}", w, t));
				clip.length = kCameraWalk;
				go.GetComponent<Animation>().AddClip(clip, clip.name);
			}
		go.AddComponent<CameraWalkCheck>();
		go.AddComponent<BelowWaterEffect>();
		go.AddComponent<CameraFadeEffect>();
		AccelerationLineEffect lines = go.AddComponent<AccelerationLineEffect>();
		lines.m_AccelLine = Build.Obj("AccelLine", go.transform, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
		// Emission rises linearly from 0 at speed 20 to 60 at speed 40; for example, speed 30
		// gives 30.
		lines.m_EmissionBySpeedCurve = AnimationCurve.Linear(20f, 0f, 40f, 60f);
		return controller;
	}

	// The widgets of each mode's HUD, under a root the judger shows: every label and sprite the ref names (p2 ones
	// only in the two-player set).
	static UIModeRefHelper Modes(string name, Transform parent, bool two)
	{
		UIModeRefHelper helper = Build.Obj(name, parent).AddComponent<UIModeRefHelper>();
		helper.mLapsRef = Ref<LapsRef>("Laps", helper.transform, two);
		helper.mTimeRef = Ref<TimeRef>("Time", helper.transform, two);
		helper.mGoldRef = Ref<GoldRef>("Gold", helper.transform, two);
		helper.mBossRef = Ref<BossRef>("Boss", helper.transform, two);
		helper.mSurvivalRef = Ref<SurvivalRef>("Survival", helper.transform, two);
		return helper;
	}

	/// <summary>
	/// Fills a mode ref by reflection over its public fields. Every UILabel field gets a label and
	/// every UISprite field gets a sprite, each named after its field. Fields of other types, such
	/// as modeRoot, are left as set. Fields beginning with "p2" are skipped unless two is true, so
	/// the solo set keeps them null.
	/// </summary>
	static T Ref<T>(string name, Transform parent, bool two) where T : ModeRef, new()
	{
		T modeRef = new T();
		GameObject root = Build.Obj(name, parent);
		modeRef.modeRoot = root.transform;
		foreach (FieldInfo f in typeof(T).GetFields())
		{
			if (!two && f.Name.StartsWith("p2")) continue;
			if (f.FieldType == typeof(UILabel)) f.SetValue(modeRef, Build.Label(f.Name, root.transform, ""));
			else if (f.FieldType == typeof(UISprite)) f.SetValue(modeRef, Build.Sprite(f.Name, root.transform, ""));
		}
		// Every mode root starts hidden; one is shown per race.
		root.SetActive(false);
		return modeRef;
	}

	// The item slot: the spinning icon, the tyre gauge, the count with its pulse and the use key.
	static ItemUIContainer ItemSlot(string name, Transform parent)
	{
		GameObject go = Build.Obj(name, parent, typeof(Animation));
		// The use clip lasts 0.3 seconds and is added under the clip's own name.
		AnimationClip use = Build.Clip<AnimationClip>("ItemUIUse");
		use.length = 0.3f;
		go.GetComponent<Animation>().AddClip(use, use.name);
		ItemUIContainer slot = go.AddComponent<ItemUIContainer>();
		slot.m_Item = Build.Sprite("m_Item", go.transform, "");
		// The icon, the fill gauge and the count start hidden until an item is held.
		slot.m_Item.gameObject.SetActive(false);
		slot.m_Item_Fill = Build.Obj("m_Item_Fill", go.transform, typeof(UIFilledSprite)).GetComponent<UIFilledSprite>();
		slot.m_Item_Fill.gameObject.SetActive(false);
		slot.m_Count = Build.Label("m_Count", go.transform, "");
		TimeModeTimeAnimation pulse = slot.m_Count.gameObject.AddComponent<TimeModeTimeAnimation>();
		// The pulse curve goes 0 to 1 to 0 over half a second, scaling up to 1.5. It turns green
		// on an increase and red on a decrease, with the same settings WorldModes.Pulse gives the
		// time labels.
		pulse.m_AnimationCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.5f, 1f), new Keyframe(1f, 0f));
		pulse.m_IncreaseColor = Color.green;
		pulse.m_DecreaseColor = Color.red;
		pulse.m_Duration = 0.5f;
		pulse.m_Size = 1.5f;
		slot.m_Count.gameObject.SetActive(false);
		slot.m_txtKey = Build.Label("m_txtKey", go.transform, "");
		return slot;
	}

	static DisableAfterSeconds SmokeMask(string name, Transform parent)
	{
		// The smoke overlay starts hidden; DisableAfterSeconds is the handle the manager keeps.
		GameObject go = Build.Obj(name, parent, typeof(UISprite), typeof(DisableAfterSeconds));
		go.GetComponent<UISprite>().spriteName = "smoke";
		go.SetActive(false);
		return go.GetComponent<DisableAfterSeconds>();
	}

	static UITexture WaterMask(string name, Transform parent)
	{
		GameObject go = Build.Obj(name, parent, typeof(UITexture));
		go.SetActive(false);
		return go.GetComponent<UITexture>();
	}

	static TweenScale Pop(GameObject go, float duration)
	{
		// The tween scales x and y from 0.01 up to 1 while z stays at 1. It is built disabled so
		// that it does not play on creation, and the caller gets it back to start it.
		TweenScale tween = go.AddComponent<TweenScale>();
		tween.from = new Vector3(0.01f, 0.01f, 1f);
		tween.to = Vector3.one;
		tween.duration = duration;
		tween.enabled = false;
		return tween;
	}

	// The mode's intro card: after a delay it scales in, stays for introTime and scales out.
	static UIIntro Intro(Transform parent)
	{
		UIIntro intro = Build.Obj("UIIntro", parent).AddComponent<UIIntro>();
		// The skip hint and the card start hidden.
		intro.goSkipRoot = Build.Obj("SkipHint", intro.transform);
		intro.goSkipRoot.SetActive(false);
		GameObject card = Build.Obj("IntroCard", intro.transform);
		intro.tweener = Pop(card, 0.3f);
		intro.spriteMode = Build.Sprite("spriteMode", card.transform, "");
		// The label starts on the laps intro key.
		intro.lbIntro = Build.LocalizedLabel("lbIntro", card.transform, "STR_INTRO_LAPS");
		card.SetActive(false);
		return intro;
	}

	static UITrafficLights TrafficLights(Transform parent)
	{
		UITrafficLights lights = Build.Obj("TrafficLights", parent).AddComponent<UITrafficLights>();
		lights.lamps = new UISprite[3];
		// All three lamps start on the first traffic sprite name.
		for (int i = 0; i < 3; i++) lights.lamps[i] = Build.Sprite("lamp" + i, lights.transform, UIDefs.SPR_TRAFFIC_NAMES[0]);
		lights.spriteCount = Build.Sprite("spriteCount", lights.transform, "");
		lights.gameObject.SetActive(false);
		return lights;
	}

	// Per player: the wrong-way animation and, under its own root, the off-track or reset label.
	static UIWrongWayHint WrongWayHint(string name, Transform parent, bool two)
	{
		UIWrongWayHint hint = Build.Obj(name, parent).AddComponent<UIWrongWayHint>();
		hint.p1WrongWayHint = HintRefer("P1", hint.transform);
		// The solo hint leaves p2WrongWayHint unset.
		if (two) hint.p2WrongWayHint = HintRefer("P2", hint.transform);
		hint.gameObject.SetActive(false);
		return hint;
	}

	static UIWrongWayHint.HintRefer HintRefer(string name, Transform parent)
	{
		UIWrongWayHint.HintRefer refer = new UIWrongWayHint.HintRefer();
		refer.name = name;
		// The wrong-way animation and the off-track label get separate roots under the hint, and
		// both start hidden.
		GameObject wrongWay = Build.Obj(name + "WrongWay", parent);
		refer.spriteAnim = Build.Sprite("spriteAnim", wrongWay.transform, "wrong_way").gameObject.AddComponent<UISpriteAnimation>();
		wrongWay.SetActive(false);
		GameObject offHint = Build.Obj(name + "OffHint", parent);
		refer.txtOffHint = Build.LocalizedLabel("txtOffHint", offHint.transform, "LB_OFF_HINT");
		offHint.SetActive(false);
		return refer;
	}

	// Two black bars over the screen during the camera walk; Hide slides them away.
	static BlackMask BlackMask(Transform parent)
	{
		BlackMask mask = Build.Obj("BlackMask", parent).AddComponent<BlackMask>();
		mask.m_Masks = new TweenPosition[2];
		for (int i = 0; i < 2; i++)
		{
			// For a worked example, the top bar starts at y = 300 and slides to 500, while the
			// bottom bar goes from -300 to -500. Each bar moves 200 units outward over 0.5
			// seconds.
			float side = i == 0 ? 1f : -1f;
			GameObject bar = Build.Obj(i == 0 ? "MaskTop" : "MaskBottom", mask.transform, new Vector3(0f, 300f * side, 0f), typeof(UISprite), typeof(TweenPosition));
			TweenPosition slide = bar.GetComponent<TweenPosition>();
			// The start point is read back from the bar's placed position, so the two values
			// always match.
			slide.from = bar.transform.localPosition;
			slide.to = new Vector3(0f, 500f * side, 0f);
			slide.duration = 0.5f;
			slide.enabled = false;
			mask.m_Masks[i] = slide;
		}
		mask.gameObject.SetActive(false);
		return mask;
	}

	// The pause menu: mode, quality and sound switches, an ad, and its buttons; it hides the HUD while open.
	static UIGamePause Pause(Transform parent, GameObject hud)
	{
		GameObject go = Build.Obj("UIGamePause", parent);
		// The pause panel pops in over 0.2 seconds.
		Pop(go, 0.2f);
		UIGamePause pause = go.AddComponent<UIGamePause>();
		pause.spriteMode = Build.Sprite("spriteMode", go.transform, "");
		pause.txtMode = Build.LocalizedLabel("txtMode", go.transform, "STR_INTRO_LAPS");
		pause.otherUI = new GameObject[] { hud };
		pause.adAction = Build.Obj("UIAdAction", go.transform).AddComponent<UIAdAction>();
		pause.adAction.gameObject.SetActive(false);
		pause.swQuality = Scenes.QualitySwitch(go.transform);
		pause.swMusic = Build.Switch("swMusic", go.transform, "music_on", "music_off");
		pause.swSfx = Build.Switch("swSfx", go.transform, "sfx_on", "sfx_off");
		// Each button names the pause object and a handler name.
		Build.Button("btnResume", go.transform, go, "buttonResume");
		Build.Button("btnPauseRetry", go.transform, go, "buttonRetry");
		Build.Button("btnPauseQuit", go.transform, go, "buttonQuit");
		Build.Button("btnPauseHowToPlay", go.transform, go, "buttonHowToPlay");
		go.SetActive(false);
		return pause;
	}

	// The results: the players' win or lose banners, the failure and victory panels with the rewards and buttons,
	// and the winner's kart shown on its own layer.
	static UIStatistics Statistics(Transform parent)
	{
		UIStatistics stats = Build.Obj("UIStatistics", parent).AddComponent<UIStatistics>();
		Transform t = stats.transform;
		stats.hintRefer = new UIStatistics.UIHintRefer();
		// Solo results show one banner, and two-player results show one per player.
		stats.hintRefer.soloHints = new UIResultHint[] { ResultHint("SoloHint", t) };
		stats.hintRefer.doubleHints = new UIResultHint[] { ResultHint("DoubleHintP1", t), ResultHint("DoubleHintP2", t) };
		stats.tsRefer = new UIStatistics.StatisticsTweenerRefer();
		stats.tsRefer.twFailure = Panel("Failure", t);
		stats.tsRefer.twSoloVictory = Panel("SoloVictory", t);
		stats.tsRefer.twDoubleVictory = Panel("DoubleVictory", t);
		Transform failure = stats.tsRefer.twFailure.transform, victory = stats.tsRefer.twSoloVictory.transform;
		// The retry and quit buttons appear on both the failure and the solo victory panels.
		Build.Button("btnFailureRetry", failure, stats.gameObject, "onRetry");
		Build.Button("btnFailureQuit", failure, stats.gameObject, "onQuit");
		stats.soloRefers = new UIStatistics.VarRefers();
		stats.soloRefers.txtTimeBonus = Build.Label("txtTimeBonus", victory, "");
		stats.soloRefers.txtAttackBonus = Build.Label("txtAttackBonus", victory, "");
		stats.soloRefers.txtChallengeReward = Build.Label("txtChallengeReward", victory, "");
		stats.soloRefers.txtTotalReward = Build.Label("txtTotalReward", victory, "");
		stats.spriteMode = Build.Sprite("spriteMode", victory, "");
		Build.Button("btnContinue", victory, stats.gameObject, "onContinue");
		stats.btnRetry = Build.Button("btnRetry", victory, stats.gameObject, "onRetry");
		Build.Button("btnQuit", victory, stats.gameObject, "onQuit");
		Build.Button("btnDoubleQuit", stats.tsRefer.twDoubleVictory.transform, stats.gameObject, "onQuit");
		// The kart preview sits 500 units below the results and starts hidden.
		stats.rootKartPreview = Build.Obj("KartPreview", t, new Vector3(0f, -500f, 0f));
		stats.winnerKart = Karts.Frame(Build.Obj("WinnerKart", stats.rootKartPreview.transform));
		stats.winnerKart.gameObject.AddComponent<RoleAnimController>();
		stats.rootKartPreview.SetActive(false);
		stats.adAction = Build.Obj("UIAdAction", t).AddComponent<UIAdAction>();
		stats.adAction.gameObject.SetActive(false);
		stats.musicVictory = Build.Clip<AudioClip>("music_victory");
		stats.musicFailure = Build.Clip<AudioClip>("music_failure");
		return stats;
	}

	static UIResultHint ResultHint(string name, Transform parent)
	{
		GameObject go = Build.Obj(name, parent);
		UIResultHint hint = go.AddComponent<UIResultHint>();
		hint.mTweener = Pop(go, 0.3f);
		hint.sprTrophy = Build.Sprite("sprTrophy", go.transform, "trophy");
		hint.strHint = Build.LocalizedLabel("strHint", go.transform, "TIT_VICTORY");
		go.SetActive(false);
		return hint;
	}

	static TweenScale Panel(string name, Transform parent)
	{
		GameObject go = Build.Obj(name, parent);
		// The panel object is hidden before its pop tween is added; only the tween is returned.
		go.SetActive(false);
		return Pop(go, 0.3f);
	}

	// The scene's audio reference asset: every clip a blank placeholder named for its field, the volume by
	// distance and the engine's pitch by speed.
	static AudioReference Audio()
	{
		AudioReference audio = ScriptableObject.CreateInstance<AudioReference>();
		// Every public AudioClipReference field gets a new reference holding a blank clip named
		// after that field. Fields of other types are skipped.
		foreach (FieldInfo f in typeof(AudioReference).GetFields())
		{
			if (f.FieldType != typeof(AudioClipReference)) continue;
			AudioClipReference clip = new AudioClipReference();
			clip.m_Clip = Build.Clip<AudioClip>(f.Name);
			f.SetValue(audio, clip);
		}
		// Volume falls linearly from 1 at distance 0 to 0 at distance 60; for example, 30 gives
		// 0.5.
		audio.m_AttenuateCurve = AnimationCurve.Linear(0f, 1f, 60f, 0f);
		// Engine pitch rises from 0.8 at speed 0 to 1.6 at speed 30; for example, 15 gives 1.2.
		audio.m_EngineAudioPitchCurve = AnimationCurve.Linear(0f, 0.8f, 30f, 1.6f);
		return audio;
	}
}
