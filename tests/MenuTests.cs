using UnityEngine;
using Xunit;

public class MenuTests
{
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
