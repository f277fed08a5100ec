// The host example: the scenes between the main menu and the race — UISelectedCup (track, players, difficulty),
// UISelectedCar (parts, driver, buying) and UILoading (mode info and key hints, then the race world).
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	static readonly string[] sDifficulties = { "ckEasy", "ckNormal", "ckHard" };

	// The track choice: a carousel of the six tracks stepped by btnPre/btnNext, 1P/2P and difficulty radio checkboxes.
	static void LoadSelectedCup()
	{
		GameObject ui = Build.Obj("UISelectedCup", null);
		// The carousel is built first, so its Start loads the tiles before the logic's Start sets the level.
		GameObject coverflow = Build.Obj("Coverflow", ui.transform);
		NSCoverflowControl control = coverflow.AddComponent<NSCoverflowControl>();
		control.gapX = 500f;
		control.prefabCoverflow = Build.Prefab("CoverflowSprite", go => CoverflowTile(go, 0)).GetComponent<NSCoverflowSprite>();
		for (int i = 0; i < UIDefs.LV_NAME_IDS.Length; i++) CoverflowTile(Build.Obj("Level" + i, coverflow.transform), i);
		GameObject logicGo = Build.Obj("SelectedCupLogic", null);
		NSSelectedCupLogic logic = logicGo.AddComponent<NSSelectedCupLogic>();
		logic.musicBackground = Build.Clip<AudioClip>("bgm_selectcup");
		logic.btnGo = Build.Button("btnGo", ui.transform, logicGo, "buttonClick").AddComponent<UIButton>();
		logic.btnBack = Build.Button("btnBack", ui.transform, logicGo, "buttonClick").AddComponent<UIButton>();
		logic.gameModes = Radio("gameModes", ui.transform, "ck1P", "ck2P");
		logic.gameDifficulty = Radio("gameDifficulty", ui.transform, sDifficulties);

		logic.coverflowControl = control;
		Build.Button("btnPre", ui.transform, coverflow, "setPre");
		Build.Button("btnNext", ui.transform, coverflow, "setNext");

		logic.pageControl = Build.Obj("PageSelector", ui.transform).AddComponent<UIPageSelector>();
		logic.pageControl.pageDots = new Transform[UIDefs.LV_NAME_IDS.Length];
		for (int i = 0; i < UIDefs.LV_NAME_IDS.Length; i++)
			logic.pageControl.pageDots[i] = Build.Obj("pageDot" + i, logic.pageControl.transform, new Vector3(20f * i, 0f, 0f)).transform;
		logic.pageControl.pageSelector = Build.Obj("pageSelector", logic.pageControl.transform).transform;
	}

	// One track's tile: its name, picture, lock and the icons of its three race modes.
	static void CoverflowTile(GameObject go, int level)
	{
		NSCoverflowSprite tile = go.AddComponent<NSCoverflowSprite>();
		tile.level = level;
		tile.container = Build.Obj("container", go.transform).transform;
		tile.txtLvName = Build.LocalizedLabel("txtLvName", tile.container, UIDefs.LV_NAME_IDS[level]);
		tile.levelSprite = Build.Sprite("levelSprite", tile.container, "");
		tile.lockSprite = Build.Sprite("lockSprite", tile.container, "lock");
		tile.modeSprites = new UISprite[3];
		for (int i = 0; i < tile.modeSprites.Length; i++) tile.modeSprites[i] = Build.Sprite("modeSprite" + i, tile.container, "");
	}

	// Checkboxes of one radio group under a root; the first starts checked.
	static UICheckboxEx[] Radio(string root, Transform parent, params string[] names)
	{
		Transform group = Build.Obj(root, parent).transform;
		UICheckboxEx[] boxes = new UICheckboxEx[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			GameObject go = Build.Obj(names[i], group);
			boxes[i] = go.AddComponent<UICheckboxEx>();
			boxes[i].radioButtonRoot = group;
			boxes[i].startsChecked = i == 0;
			boxes[i].backgroundSprite = Build.Sprite(names[i] + "_off", go.transform, "checkbox_off");
			boxes[i].checkSprite = Build.Sprite(names[i] + "_on", go.transform, "checkbox_on");
		}
		return boxes;
	}

	// The kart choice: four selectors (wheel, kart, glider, driver) stepped by btn<Part>Pre/btn<Part>Next, a buy
	// button per part (btnBuy<Part>) with its price, the preview kart, the stat bars, the coins and P1/P2 checkboxes.
	static void LoadSelectedCar()
	{
		GameObject ui = Build.Obj("UISelectedCar", null);
		GameObject logicGo = Build.Obj("SelectedCarLogic", null);
		NSSelectedCarLogic logic = logicGo.AddComponent<NSSelectedCarLogic>();
		logic.musicBackground = Build.Clip<AudioClip>("bgm_selectcar");
		logic.btnGo = Build.Button("btnGo", ui.transform, logicGo, "buttonClick").AddComponent<UIButton>();
		logic.btnBack = Build.Button("btnBack", ui.transform, logicGo, "buttonClick").AddComponent<UIButton>();
		logic.txtCoins = Build.Label("txtCoins", ui.transform, "");
		logic.txtBuyHint = Build.LocalizedLabel("txtBuyHint", ui.transform, "LB_BUY_INFO");
		logic.txtBuyHint.gameObject.SetActive(false);
		logic.gameModes = Radio("players", ui.transform, "ckP1", "ckP2");
		// The bars light one gear per step below their maximum of the parts' summed values.
		logic.speedGear = Gear("speedGear", ui.transform, 4f, 1f);
		logic.steerGear = Gear("steerGear", ui.transform, 30f, 5f);
		logic.powerGear = Gear("powerGear", ui.transform, 100f, 15f);

		// The turning preview kart: a kart frame the maker fills with the chosen parts, the driver's animation on it.
		GameObject preview = Build.Obj("PreviewKart", null, new Vector3(0f, 0f, 5f), typeof(KartEventManager));
		logic.kart = Karts.Frame(preview);
		preview.AddComponent<RoleAnimController>().enabled = false;
		UIAutoRotate rotate = preview.AddComponent<UIAutoRotate>();
		rotate.rotateMode = UIAutoRotate.RT_Mode.Up;

		KartComponents parts = AssetsHelper.Instance.KtComponents;
		logic.selWheel = Selector("Wheel", ui.transform, logic, UISelector.PartType.Wheel, parts.referWheels);
		logic.selKart = Selector("Kart", ui.transform, logic, UISelector.PartType.Kart, parts.referKarts);
		logic.selGlider = Selector("Glider", ui.transform, logic, UISelector.PartType.Glider, parts.referGliders);
		logic.selRole = Selector("Role", ui.transform, logic, UISelector.PartType.Role, parts.referRoles);
	}

	static UIPropGear Gear(string name, Transform parent, float maxValue, float gapValue)
	{
		UIPropGear gear = Build.Obj(name, parent).AddComponent<UIPropGear>();
		gear.maxValue = maxValue;
		gear.gapValue = gapValue;
		gear.UIGears = new GameObject[8];
		for (int i = 0; i < gear.UIGears.Length; i++) gear.UIGears[i] = Build.Sprite(name + i, gear.transform, "gear").gameObject;
		return gear;
	}

	// A selector over one part array: an icon per part in array order, pre/next buttons and, for parts to buy, a buy button.
	static UISelector Selector(string part, Transform parent, NSSelectedCarLogic logic, UISelector.PartType type, PrefabRefer[] refers)
	{
		GameObject go = Build.Obj("sel" + part, parent);
		UISelector selector = go.AddComponent<UISelector>();
		selector.carType = type;
		selector.carControl = logic;
		selector.rootSprites = Build.Obj("icons", go.transform, typeof(TweenPosition)).transform;
		selector.rootSprites.GetComponent<TweenPosition>().duration = 0.2f;
		selector.rootSprites.GetComponent<TweenPosition>().enabled = false;
		for (int i = 0; i < refers.Length; i++) Build.Sprite("Icon_" + i, selector.rootSprites, refers[i].spriteName);
		Build.Button("btn" + part + "Pre", go.transform, go, "pre");
		Build.Button("btn" + part + "Next", go.transform, go, "next");
		if (type != UISelector.PartType.Role)
		{
			GameObject buy = Build.Obj("btnBuy" + part, go.transform, typeof(TweenScale));
			selector.buyRefer = buy.AddComponent<UIBuyRefer>();
			selector.buyRefer.twPrice = buy.GetComponent<TweenScale>();
			selector.buyRefer.twPrice.from = new Vector3(0.8f, 0.8f, 1f);
			selector.buyRefer.twPrice.duration = 0.2f;
			selector.buyRefer.twPrice.enabled = false;
			selector.buyRefer.txtPrice = Build.Label("txtPrice" + part, buy.transform, "");
			selector.audioPurchase = Build.Clip<AudioClip>("sfx_purchase");
			selector.audioNoMoney = Build.Clip<AudioClip>("sfx_nomoney");
		}
		return selector;
	}

	static readonly string[] sModeInfos = { "infoLaps", "infoTime", "infoGold", "infoBoss", "infoSurvival" };

	static void LoadLoading()
	{
		GameObject root = Build.Obj("UILoading", null);
		UILoading loading = root.AddComponent<UILoading>();
		GameObject hint = Build.Obj("groupHint", root.transform);
		loading.groupHint = hint;
		loading.spriteMode = Build.Sprite("spriteMode", hint.transform, "");
		loading.txtModeName = Build.LocalizedLabel("txtModeName", hint.transform, "STR_INTRO_LAPS");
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
