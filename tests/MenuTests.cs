using UnityEngine;
using Xunit;

public class MenuTests
{
	// From a fresh start to the main menu, then btnRace to the track choice.
	static void ToSelectedCup()
	{
		Host.Click("btnStart");
		Host.Wait(0.1f);
		Host.Click("btnRace");
		Host.Wait(0.1f);
	}

	[Fact]
	public void ChoosingATrackPlayersAndDifficultySetsTheRace()
	{
		Fresh.Start();
		PlayerArchives.Instance.saveUnlockLevel(1, 0);
		ToSelectedCup();
		Assert.Equal("UISelectedCup", Application.loadedLevelName);
		for (int i = 0; i < 3; i++) { Assert.True(Host.Click("btnNext")); Host.Wait(0.3f); }
		Assert.True(Host.Click("ck2P"));
		Assert.True(Host.Click("ckNormal"));
		Assert.True(Host.Click("btnGo"));
		Assert.Equal(1, KartGameManager.sWorld);
		Assert.Equal(0, KartGameManager.sTrackId);
		Assert.Equal(1, KartGameManager.sMode);
		Assert.Equal(KartGameManager.Difficulty_Normal, KartGameManager.sTrackDifficulty);
		Host.Wait(0.1f);
		Assert.Equal("UISelectedCar", Application.loadedLevelName);
		// Back from the kart choice, the lit tile is the track Go starts.
		Host.Click("btnBack");
		Host.Wait(0.3f);
		Assert.Contains("sprite levelSprite: Map4\n", Host.Show());
	}

	[Fact]
	public void ALockedTrackDoesNotStart()
	{
		Fresh.Start();
		ToSelectedCup();
		// A step onto a locked track disables Go.
		Host.Click("btnNext");
		Assert.False(Host.Click("btnGo"));
		// Entered on a locked track (as the daily challenge leaves sTrackId), Go is refused by the logic.
		Host.Click("btnBack");
		Assert.Equal("UIMainMenu", Application.loadedLevelName);
		KartGameManager.sTrackId = 2;
		Host.Click("btnRace");
		Host.Wait(0.1f);
		Assert.True(Host.Click("btnGo"));
		Host.Wait(0.1f);
		Assert.Equal("UISelectedCup", Application.loadedLevelName);
	}
	[Fact]
	public void ACarouselOfTwoTracksStepsAndOneWithNoMoveTimeSnaps()
	{
		Fresh.Start();
		Host.Click("btnStart");
		Host.Wait(0.1f);
		Host.Click("btnRace");
		// The track choice as loaded, before its first frame, cut down to two tracks.
		for (int i = 2; i < UIDefs.LV_NAME_IDS.Length; i++) Object.DestroyImmediate(Host.Find("Level" + i));
		Host.Wait(0.1f);
		Host.Click("btnNext");
		Host.Wait(0.5f);
		Assert.False(Host.Click("btnGo"));
		// With no move time a step puts the first track in the middle at once.
		Host.Find("Coverflow").GetComponent<NSCoverflowControl>().coverflowTime = 0f;
		Host.Click("btnPre");
		Assert.Equal(Vector3.zero, Host.Find("CoverflowSprite_2").transform.localPosition);
	}

	[Fact]
	public void CheckingARadioButtonUnchecksTheOthersAlsoOneInactiveSinceLoad()
	{
		Fresh.Start();
		// A group as a scene loads it: its first member inactive, the second checked at the start.
		Engine.BeginLoad();
		Transform group = Build.Obj("group", null).transform;
		UICheckboxEx[] boxes = new UICheckboxEx[3];
		for (int i = 0; i < boxes.Length; i++)
		{
			GameObject go = Build.Obj("radio" + i, group);
			boxes[i] = go.AddComponent<UICheckboxEx>();
			boxes[i].radioButtonRoot = group;
			boxes[i].startsChecked = i == 1;
			boxes[i].backgroundSprite = Build.Sprite("off" + i, go.transform, "checkbox_off");
			boxes[i].checkSprite = Build.Sprite("on" + i, go.transform, "checkbox_on");
			go.SetActive(i > 0);
		}
		Engine.EndLoad();
		Host.Wait(0.1f);
		Assert.True(Host.Click("radio2"));
		Assert.False(boxes[1].IsChecked);
		Assert.True(boxes[2].IsChecked);
	}

	// A center grid over children active as given, after its first frame.
	static Transform CenterGrid(UICenterGrid.Arrangement arrangement, int maxPerLine, params bool[] active)
	{
		Transform grid = Build.Obj("grid", null).transform;
		for (int i = 0; i < active.Length; i++) Build.Obj("item" + i, grid).SetActive(active[i]);
		UICenterGrid center = grid.gameObject.AddComponent<UICenterGrid>();
		center.arrangement = arrangement;
		center.maxPerLine = maxPerLine;
		Host.Wait(Host.Frame);
		return grid;
	}

	[Fact]
	public void ACenterGridCentersTheItemsItPlacesOnEachLine()
	{
		Fresh.Start();
		// A column of three, cells of 200: centered up and down, not shifted sideways.
		Transform column = CenterGrid(UICenterGrid.Arrangement.Vertical, 0, true, true, true);
		Assert.Equal(new Vector3(0f, 200f, 0f), column.GetChild(0).localPosition);
		Assert.Equal(new Vector3(0f, -200f, 0f), column.GetChild(2).localPosition);
		// Rows of two over four children, one hidden: each line starts half a cell left of the middle.
		Transform rows = CenterGrid(UICenterGrid.Arrangement.Horizontal, 2, true, false, true, true);
		Assert.Equal(new Vector3(-100f, 0f, 0f), rows.GetChild(0).localPosition);
		Assert.Equal(new Vector3(100f, 0f, 0f), rows.GetChild(2).localPosition);
		Assert.Equal(new Vector3(-100f, -200f, 0f), rows.GetChild(3).localPosition);
	}

	// On to the kart choice with the first track, in 1P or 2P.
	static void ToSelectedCar(string players)
	{
		ToSelectedCup();
		Host.Click(players);
		Host.Click("btnGo");
		Host.Wait(0.1f);
	}

	static string PartOn(Transform anchor)
	{
		return anchor.childCount > 0 ? anchor.GetChild(0).name : null;
	}

	[Fact]
	public void PartStepsRebuildThePreviewAndGoTakesTheOwnedParts()
	{
		Fresh.Start();
		ToSelectedCar("ck1P");
		Assert.Equal("UISelectedCar", Application.loadedLevelName);
		KartMaker preview = Host.Find("PreviewKart").GetComponent<KartMaker>();
		Assert.Equal("Car1(Clone)", PartOn(preview.m_SkMeshCar));
		int speedBars = System.Array.FindAll(Host.Find("speedGear").GetComponent<UIPropGear>().UIGears, g => g.activeSelf).Length;
		Assert.True(Host.Click("btnKartNext"));
		Host.Wait(0.3f);
		Assert.Equal("Car2(Clone)", PartOn(preview.m_SkMeshCar));
		Assert.NotEqual(speedBars, System.Array.FindAll(Host.Find("speedGear").GetComponent<UIPropGear>().UIGears, g => g.activeSelf).Length);
		// Stepping back from the first wheel wraps to the last, which is not owned: shown, with its price.
		Assert.True(Host.Click("btnWheelPre"));
		Host.Wait(0.3f);
		Assert.Equal("Wheel3(Clone)", PartOn(preview.m_SkMeshWheelFL));
		Assert.Contains("label txtPriceWheel: $600", Host.Show());
		Assert.True(Host.Click("btnGo"));
		Host.Wait(2.1f);
		Assert.Equal("UILoading", Application.loadedLevelName);
		Assert.Equal("Car2", KartGameManager.sP1Chart.car.prefab.name);
		Assert.Equal("Wheel1", KartGameManager.sP1Chart.wheel.prefab.name);
		Assert.Equal(NSSceneManager.LEVEL_NAMES.World1, UILoading.nextScene);
	}

	[Fact]
	public void TwoPlayersGetTheirOwnChartsAndCannotShareADriver()
	{
		Fresh.Start();
		ToSelectedCar("ck2P");
		Assert.True(Host.Click("ckP2"));
		Host.Wait(2.1f);
		// Player 1 drives the first driver: player 2 may look at it but keeps the second.
		Assert.True(Host.Click("btnRolePre"));
		Host.Wait(0.3f);
		Assert.True(Host.Click("btnKartNext"));
		Host.Wait(0.3f);
		Assert.True(Host.Click("btnGo"));
		Host.Wait(2.1f);
		Assert.Equal("UILoading", Application.loadedLevelName);
		Assert.Equal("Role1", KartGameManager.sP1Chart.role.prefab.name);
		Assert.Equal("Car1", KartGameManager.sP1Chart.car.prefab.name);
		Assert.Equal("Role2", KartGameManager.sP2Chart.role.prefab.name);
		Assert.Equal("Car2", KartGameManager.sP2Chart.car.prefab.name);
	}

	[Fact]
	public void ATextureSelectorHasNothingToBuy()
	{
		Fresh.Start();
		ToSelectedCup();
		Host.Click("btnGo");
		// The kart choice as loaded, before its first frame, its driver selector made a texture selector.
		Host.Find("selRole").GetComponent<UISelector>().carType = UISelector.PartType.Tex;
		Host.Wait(0.1f);
		// The last wheel is not owned, so the buy hint shows; a step of the texture selector, owned, takes it away.
		Host.Click("btnWheelPre");
		Host.Wait(0.3f);
		Assert.NotNull(Host.Find("txtBuyHint"));
		Assert.True(Host.Click("btnRoleNext"));
		Host.Wait(0.3f);
		Assert.Null(Host.Find("txtBuyHint"));
	}

	[Fact]
	public void BuyingAPartTakesItsPriceAndTooFewCoinsAreRefused()
	{
		Fresh.Start();
		PlayerArchives.Instance.Coins = 700;
		ToSelectedCar("ck1P");
		Host.Click("btnWheelPre");
		Host.Wait(0.3f);
		Assert.True(Host.Click("btnBuyWheel"));
		Assert.Equal(100, PlayerArchives.Instance.Coins);
		Assert.Contains("label txtCoins: 100", Host.Show());
		Assert.Null(Host.Find("btnBuyWheel"));
		// Too few coins for the last kart: nothing taken, the no-money hint shown.
		Host.Click("btnKartPre");
		Host.Wait(0.3f);
		Assert.True(Host.Click("btnBuyKart"));
		Assert.Equal(100, PlayerArchives.Instance.Coins);
		Assert.Contains("label txtBuyHint: You don't have enough coins.", Host.Show());
		Assert.Equal(0, AchievementManager.Instance.AchParts.hasKart(2));
		// After a restart the wheel is still owned and the coins still spent.
		Fresh.Restart();
		Assert.Equal(100, PlayerArchives.Instance.Coins);
		Assert.Equal(1, AchievementManager.Instance.AchParts.hasWheel(2));
	}

	[Fact]
	public void LoadingShowsTheModeAndKeysThenLoadsTheWorldWithItsAICount()
	{
		Fresh.Start();
		// As UISelectedCar's Go leaves the game: world 2, track 1, hard, solo.
		KartGameManager.sWorld = 1;
		KartGameManager.sTrackId = 0;
		KartGameManager.sTrackDifficulty = KartGameManager.Difficulty_Hard;
		KartGameManager.sSchedule = 0;
		UILoading.nextScene = NSSceneManager.LEVEL_NAMES.World2;
		NSSceneManager.goScene(NSSceneManager.LEVEL_NAMES.UILoading);
		Host.Wait(0.1f);
		Assert.Equal("UILoading", Application.loadedLevelName);
		Assert.Equal(7, KartGameManager.sAICount);
		string shown = Host.Show();
		Assert.Contains("sprite spriteMode: ModeIconLaps", shown);
		Assert.Contains("label txtModeName: Finish 1st", shown);
		Assert.Contains("label txtSoloMotorForward: " + InputConfig.sKeyName[(int)InputConfig.sPlayerInputConfig.mMotorForward], shown);
		Assert.DoesNotContain("txtP2MotorForward", shown);
		Assert.True(Host.Find("infoLaps") != null && Host.Find("infoTime") == null);
		// The world waits for the minimum time.
		Host.Wait(1.5f);
		Assert.Equal("UILoading", Application.loadedLevelName);
		Host.Wait(0.6f);
		Assert.Equal("World2", Application.loadedLevelName);
		Assert.NotNull(Host.Find("AIKart_6"));
	}
}
