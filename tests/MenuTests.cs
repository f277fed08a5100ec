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
