using System;
using UnityEngine;
using Xunit;

public class RewardTests
{
	// The calendar as earlier days left it: each day so many days ago marked attended.
	static void Attended(params int[] daysAgo)
	{
		foreach (int d in daysAgo)
		{
			DateTime day = DateTime.Now.AddDays(-d);
			string key = day.Year + "-" + day.Month;
			PlayerPrefs.SetString(key, PlayerPrefs.GetString(key, "") + (day.Day - 1) + "=1,");
		}
	}

	static void ToMainMenu()
	{
		Host.Click("btnStart");
		Host.Wait(0.1f);
	}

	[Fact]
	public void AttendancePaysItsStreakTierOnceADay()
	{
		Fresh.Start();
		Attended(1, 2);
		Fresh.Restart();
		ToMainMenu();
		Assert.True(Host.Click("btnAttend"));
		Host.Wait(0.5f);
		Assert.Equal(100, PlayerArchives.Instance.Coins);
		Transform today = Host.Find("UIDay_" + (DateTime.Now.Day - 1)).transform;
		Assert.True(today.Find("sprAttend").GetComponent<UISprite>().enabled);
		Assert.True(Host.Find("gift3Days").transform.Find("highlightBg").gameObject.activeSelf);
		Assert.False(Host.Find("gift9Days").transform.Find("highlightBg").gameObject.activeSelf);

		// A second start the same day: today stays marked and nothing more is paid.
		Fresh.Restart();
		ToMainMenu();
		Host.Click("btnAttend");
		Host.Wait(0.5f);
		Assert.Equal(100, PlayerArchives.Instance.Coins);
		Assert.True(Host.Find("UIDay_" + (DateTime.Now.Day - 1)).transform.Find("sprAttend").GetComponent<UISprite>().enabled);

		// A streak broken two days ago pays nothing; nine days in a row pay the next tier.
		Fresh.Start();
		Attended(2, 3, 4);
		Fresh.Restart();
		ToMainMenu();
		Host.Click("btnAttend");
		Host.Wait(0.5f);
		Assert.Equal(0, PlayerArchives.Instance.Coins);
		Fresh.Start();
		Attended(1, 2, 3, 4, 5, 6, 7, 8);
		Fresh.Restart();
		ToMainMenu();
		Host.Click("btnAttend");
		Host.Wait(0.5f);
		Assert.Equal(200, PlayerArchives.Instance.Coins);
		Assert.True(Host.Find("gift9Days").transform.Find("highlightBg").gameObject.activeSelf);
	}

	[Fact]
	public void AnEarnedAchievementIsClaimedOnce()
	{
		Fresh.Start();
		PlayerPrefs.SetInt("ach_achieveFlags", 1 << (int)AchievementManager.Achieve_Modes.arcadeMode);
		Fresh.Restart();
		ToMainMenu();
		Assert.True(Host.Click("btnAchievement"));
		Host.Wait(0.1f);
		Assert.Equal("UIAchievement", Application.loadedLevelName);
		Assert.Equal(Color.white, Host.Find("arcadeMode").transform.Find("spriteAchieve").GetComponent<UISprite>().color);
		Assert.Equal(Color.gray, Host.Find("timeMode").transform.Find("spriteAchieve").GetComponent<UISprite>().color);

		// Not earned: nothing to claim.
		Host.Click("timeMode");
		Assert.False(Host.Click("btnReceive"));
		Host.Hover("arcadeMode");
		Assert.Equal("Arcade Mode", Host.Find("txtAchName").GetComponent<UILabel>().text);
		// The hovered tile's background turns at its speed, 10 degrees a second.
		Host.Wait(1f);
		Assert.InRange(Quaternion.Angle(Quaternion.identity, Host.Find("arcadeMode").transform.Find("spriteBg").localRotation), 9.5f, 11f);
		Host.Click("arcadeMode");
		Assert.Equal("100", Host.Find("txtRewards").GetComponent<UILabel>().text);
		Assert.True(Host.Click("btnReceive"));
		Assert.Equal(100, PlayerArchives.Instance.Coins);
		Assert.False(Host.Click("btnReceive"));

		// Claimed stays claimed, also after a restart.
		Fresh.Restart();
		ToMainMenu();
		Host.Click("btnAchievement");
		Host.Wait(0.1f);
		Host.Click("arcadeMode");
		Assert.False(Host.Click("btnReceive"));
		Assert.Equal(100, PlayerArchives.Instance.Coins);
		Assert.True(Host.Click("btnBack"));
		Host.Wait(0.1f);
		Assert.Equal("UIMainMenu", Application.loadedLevelName);
	}

	// The player finishes first: after the intro and the lights, the kart is moved through the route's checkpoints in
	// order until the judger finishes it, then the frames until the results show (their panel and buttons come
	// waitingTime later).
	static void Win()
	{
		RaceTests.SkipIntroAndLights();
		NSRouteController player = Host.Find(KartGameManager.Kart_P1).GetComponent<NSRouteController>();
		for (int i = 0; i < 100 && !player.IsFinish; i++) RaceTests.Teleport(player.gameObject, player.NextCheckPoint.transform.position);
		UIStatistics results = KartGameManager.sInstance.mStatistics;
		for (int i = 0; i < 1000 && !results.IsVisible; i++) Engine.Step(Host.Frame);
	}

	static string Text(string name) { return Host.Find(name).GetComponent<UILabel>().text; }

	[Fact]
	public void TheDailyChallengeOpensAfterTheCountdownAndDoublesItsRewards()
	{
		Fresh.Start();
		ToMainMenu();
		Assert.Equal("02:59", Text("txtLeftTime"));
		Assert.False(Host.Click("btnChallenge"));
		// Three minutes on the splash, a frame a second.
		Host.Click("btnMenu");
		for (int i = 0; i < 180; i++) Engine.Step(1f);
		ToMainMenu();
		Assert.Equal("00:00", Text("txtLeftTime"));
		Assert.True(Host.Click("btnChallenge"));
		Host.Wait(2.5f);
		Assert.Equal("UISelectedCar", Application.loadedLevelName);
		Assert.True(NSSelectedCarLogic.sIsChallenge);
		Assert.Equal(0, KartGameManager.sWorld * 3 + KartGameManager.sTrackId);

		Host.Click("btnGo");
		Host.Wait(4.5f);
		Assert.Equal("World1", Application.loadedLevelName);
		Win();
		Host.Wait(2.5f);
		Assert.NotNull(Host.Find("btnContinue"));
		Assert.Null(Host.Find("btnRetry"));
		Assert.Equal("236", Text("txtTimeBonus"));
		Assert.Equal("200", Text("txtChallengeReward"));
		Assert.Equal("436", Text("txtTotalReward"));
		Assert.Equal(436, PlayerArchives.Instance.Coins);

		// The next challenge waits its interval again.
		Host.Click("btnQuit");
		Host.Wait(0.1f);
		Assert.StartsWith("09:", Text("txtLeftTime"));
		Assert.False(Host.Click("btnChallenge"));

		// Quitting saves today's seconds since the challenge began; the next start reads them.
		int seconds = (int)(Time.realtimeSinceStartup - UIDailyMission.sLastStartTime);
		Host.Quit();
		Fresh.Restart();
		ToMainMenu();
		Assert.Equal(seconds, GlobalSystem.sInstance.sElapseTime);
		// The first countdown goes on from them.
		Assert.Equal(UIDefs.formatTime(180f - seconds - Time.realtimeSinceStartup), Text("txtLeftTime"));
	}

	[Fact]
	public void ASoloWinSavesItsAchievementsAndShowsEachOnce()
	{
		// The boss race of World1's third track.
		Fresh.Race("World1", 2, 2);
		Win();
		int flags = PlayerPrefs.GetInt("ach_achieveFlags");
		Assert.Equal(1, (flags >> (int)AchievementManager.Achieve_Modes.bossMode) & 1);
		Assert.Equal(1, (flags >> (int)AchievementManager.Achieve_Modes.survivle) & 1);
		// The notices queue: one shows, then the next, then the dialog goes away.
		Assert.Equal("The Survivor", Text("txtAchievement"));
		Host.Wait(2.5f);
		Assert.Equal("Boss Mode", Text("txtAchievement"));
		Host.Wait(2.5f);
		Assert.Null(Host.Find("txtAchievement"));

		// The same win again earns nothing new and shows nothing.
		Assert.True(Host.Click("btnRetry"));
		Host.Wait(4.5f);
		Assert.Equal("World1", Application.loadedLevelName);
		Win();
		Assert.Null(Host.Find("txtAchievement"));
		Assert.Equal(flags, PlayerPrefs.GetInt("ach_achieveFlags"));
	}

	// One achievement's notice shows its name; one earned while it hides stays up for its time.
	static void NoticeShowsEachAndOneEarnedWhileItHides(Action<AchievementManager.Achieve_Modes> earn, string label)
	{
		earn(AchievementManager.Achieve_Modes.arcadeMode);
		Host.Wait(0.5f);
		Assert.Equal("Arcade Mode", Text(label));
		Host.Wait(1.7f);
		earn(AchievementManager.Achieve_Modes.timeMode);
		Host.Wait(0.5f);
		Assert.Equal("Time Mode", Text(label));
	}

	[Fact]
	public void AnAchievementEarnedWhileTheNoticeHidesIsShownInFull()
	{
		Fresh.Start();
		NoticeShowsEachAndOneEarnedWhileItHides(AchievementManager.Instance.showAchievement, "txtAchievement");
		// The plain notice, tweened in position and scale.
		GameObject go = Build.Obj("Notice", null, typeof(TweenPosition), typeof(TweenScale));
		UIAchievement notice = go.AddComponent<UIAchievement>();
		notice.txtAchievement = Build.Label("txtNotice", go.transform, "");
		notice.spriteAchievement = Build.Sprite("spriteNotice", go.transform, "");
		notice.twPosition = go.GetComponent<TweenPosition>();
		notice.twScale = go.GetComponent<TweenScale>();
		foreach (UITweener tween in go.GetComponents<UITweener>()) { tween.duration = 0.3f; tween.enabled = false; }
		NoticeShowsEachAndOneEarnedWhileItHides(notice.addAchievement, "txtNotice");
		Assert.Equal("ach_timeMode", Host.Find("spriteNotice").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void ACupsRacesPayTheirRewardsAndItsEndUnlocksTheNextTrack()
	{
		Fresh.Race("World1", 2, 0);
		Win();
		Host.Wait(2.5f);
		Assert.Equal("118", Text("txtTimeBonus"));
		Assert.Equal("0", Text("txtAttackBonus"));
		Assert.Equal("100", Text("txtChallengeReward"));
		Assert.Equal("218", Text("txtTotalReward"));
		Assert.Equal(218, PlayerPrefs.GetInt("sv_coins"));
		Assert.NotNull(Host.Find("btnRetry"));
		Assert.True(Host.Click("btnContinue"));
		Host.Wait(4.5f);
		Assert.Equal("World1", Application.loadedLevelName);
		Assert.Equal(ModeNameRefs.G_Def.Time, KartGameManager.sInstance.GMode);

		// The cup's third race: continue unlocks the next track and opens the track choice.
		Fresh.Race("World1", 2, 2);
		Win();
		Host.Wait(2.5f);
		Assert.True(Host.Click("btnContinue"));
		Host.Wait(0.5f);
		Assert.Equal("UISelectedCup", Application.loadedLevelName);
		Assert.Equal(3, PlayerArchives.Instance.getUnlockLevel());
		Assert.Equal(3, KartGameManager.sWorld * 3 + KartGameManager.sTrackId);
	}

	[Fact]
	public void TheLastWorldsCupEndsInTheClearanceAndAnEarlierCupKeepsTheUnlock()
	{
		// World1's last cup again, after earlier cups unlocked World2's last track.
		Fresh.Race("World1", 2, 2);
		PlayerArchives.Instance.saveUnlockLevel(1, 2);
		Win();
		Host.Wait(2.5f);
		Host.Click("btnContinue");
		Host.Wait(0.5f);
		Assert.Equal("UISelectedCup", Application.loadedLevelName);
		Assert.Equal(5, PlayerArchives.Instance.getUnlockLevel());

		// The last world's cup, with its last track already unlocked.
		Fresh.Race("World2", 2, 2);
		PlayerArchives.Instance.saveUnlockLevel(1, 2);
		Win();
		Host.Wait(2.5f);
		Host.Click("btnContinue");
		Host.Wait(0.5f);
		Assert.Equal("UIClearance", Application.loadedLevelName);
		Assert.Equal(5, PlayerArchives.Instance.getUnlockLevel());
		Assert.True(Host.Click("UIClearance"));
		Host.Wait(0.1f);
		Assert.Equal("UIMainMenu", Application.loadedLevelName);
	}
}
