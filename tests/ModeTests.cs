using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The time, gold, boss and survival modes (J8-J11) and the two-player split screen (J12), each a World1 race from
// its scene load. Where a race must run out, a test shortens the mode's numbers so it takes seconds of game time.
public class ModeTests
{
	const string Win = "YOU WIN!!!", Lose = "YOU LOSE";

	// A race on World1's track and schedule entry, as the loading screen leaves the statics (the AI count from the mode).
	// Its item bubbles are taken away, so that the AI's items leave the outcome to the driving.
	static NSRouteController Race(int track, int schedule, int players)
	{
		Fresh.Start();
		KartGameManager.sMode = players;
		KartGameManager.sWorld = 0;
		KartGameManager.sTrackId = track;
		KartGameManager.sTrackDifficulty = KartGameManager.Difficulty_Easy;
		KartGameManager.sSchedule = schedule;
		GameModes modes = AssetsHelper.Instance.ModeDefs;
		KartGameManager.sAICount = modes.getNpcNumber(modes.getTrackDefs(0, track).modes[schedule], players, KartGameManager.Difficulty_Easy);
		NSRouteController kart = Load();
		KartGameManager.sInstance.m_Bubbles[track].SetActive(false);
		return kart;
	}

	static NSRouteController Load()
	{
		Engine.Load("World1");
		Host.Wait(0.1f);
		return Kart(KartGameManager.Kart_P1);
	}

	static NSRouteController Kart(string name) { return Host.Find(name).GetComponent<NSRouteController>(); }

	// A key skips the camera walk, as a player may; then the traffic lights count down (boss mode waits first).
	static void SkipIntro(float wait)
	{
		Host.Wait(2.5f);
		Host.Press(KeyCode.Tab);
		Host.Wait(wait);
	}

	// Steers each kart by its own keys toward its next checkpoint, off the throttle in a sharp turn, until the results show.
	static void Drive(float seconds, params NSRouteController[] karts)
	{
		UIStatistics stats = KartGameManager.sInstance.mStatistics;
		for (float t = 0f; t < seconds && !stats.IsVisible; t += Host.Frame)
		{
			foreach (NSRouteController kart in karts)
			{
				Vector3 to = kart.transform.InverseTransformPoint(kart.NextCheckPoint.transform.position);
				float angle = Mathf.Atan2(to.x, to.z) * Mathf.Rad2Deg;
				Hold(kart.mKtInput.mInputConfig.mMotorForward, Mathf.Abs(angle) < 60f);
				Hold(kart.mKtInput.mInputConfig.mSteerLeft, angle < -5f);
				Hold(kart.mKtInput.mInputConfig.mSteerRight, angle > 5f);
			}
			Engine.Step(Host.Frame);
		}
	}

	static void Hold(KeyCode key, bool down)
	{
		if (down) Input.KeyDown(key, true);
		else Input.KeyUp(key);
	}

	// The win or lose banner of a result hint, once the results show.
	static string Banner(string hint)
	{
		Assert.True(KartGameManager.sInstance.mStatistics.IsVisible);
		return Host.Find(hint).transform.Find("strHint").GetComponent<UILabel>().text;
	}

	static string Text(string label) { return Host.Find(label).GetComponent<UILabel>().text; }

	// Puts a kart at a place for one frame, as if it had driven there.
	static void Put(NSRouteController kart, Vector3 position)
	{
		kart.transform.position = position;
		Engine.Step(Host.Frame);
	}

	[Fact]
	public void TimeRaceDrivenInsideTheLimitIsWonWithTheClocksOnTheWay()
	{
		NSRouteController kart = Race(0, 1, 0);
		Assert.Equal(ModeNameRefs.G_Def.Time, KartGameManager.sInstance.GMode);
		Assert.Single(KartGameManager.sInstance.Karts);
		SkipIntro(3.5f);
		Drive(4f, kart);
		Assert.Equal(string.Format("00:{0:D2}", (int)(30f - kart.mKtTimeMode.usedTime)), Text("p1TxtTime"));
		Assert.NotEqual("00:30", Text("p1TxtTime"));
		Drive(30f, kart);
		Assert.Equal(Win, Banner("SoloHint"));
		// Two clocks on the lap took 3 s each off the time used.
		Assert.Equal(6f, kart.UseTime - kart.mKtTimeMode.usedTime, 3);
		Assert.True(kart.mKtTimeMode.usedTime < 30f);
	}

	[Fact]
	public void TimeRunningOutLosesAtZero()
	{
		Fresh.Start();
		KartGameManager.sTrackId = 0;
		KartGameManager.sSchedule = 1;
		AssetsHelper.Instance.ModeDefs.timeDefs[0].limitedTime = 2f;
		NSRouteController kart = Load();
		SkipIntro(3.5f);
		Assert.False(KartGameManager.sInstance.mStatistics.IsVisible);
		Host.Wait(2.5f);
		Assert.Equal(Lose, Banner("SoloHint"));
		Assert.Equal(2f, kart.mKtTimeMode.usedTime);
	}

	[Fact]
	public void AClockTakesThreeSecondsOffAndAWallAddsOneAtMostOncePerSecond()
	{
		NSRouteController kart = Race(0, 1, 0);
		SkipIntro(3.5f);
		Func<float> bonus = () => kart.UseTime - kart.mKtTimeMode.usedTime;
		UILabel time = Host.Find("p1TxtTime").GetComponent<UILabel>();
		Transform clock = Host.Find("Clock1").transform;
		Put(kart, clock.position);
		Host.Wait(0.1f);
		Assert.Equal(3f, bonus(), 3);
		Assert.False(clock.GetComponent<BoxCollider>().enabled);
		Assert.True(time.color.g > time.color.r);
		Host.Wait(1f);

		Vector3 wall = Host.Find("Wall").transform.position;
		Put(kart, wall);
		Host.Wait(0.1f);
		Assert.Equal(2f, bonus(), 3);
		Assert.True(time.color.r > time.color.g);
		Put(kart, wall + new Vector3(0f, 0f, -5f));
		Put(kart, wall);
		Assert.Equal(2f, bonus(), 3);
		Host.Wait(1f);
		Put(kart, wall + new Vector3(0f, 0f, -5f));
		Put(kart, wall);
		Assert.Equal(1f, bonus(), 3);
	}

	[Fact]
	public void GoldRaceIsWonWhenThePlayerCollectsWinGold()
	{
		NSRouteController kart = Race(0, 2, 0);
		Assert.Equal(ModeNameRefs.G_Def.Gold, KartGameManager.sInstance.GMode);
		SkipIntro(3.5f);
		Drive(60f, kart);
		Assert.Equal(Win, Banner("SoloHint"));
		Assert.True(kart.Gold >= 150);
	}

	[Fact]
	public void GoldEndsAtWinGoldExactlyOrLosesAtMaxTime()
	{
		// The first stretch's row of golds: 100 on the left, 10 in the middle, 50 on the right.
		NSRouteController kart = Race(0, 2, 0);
		SkipIntro(1f);
		Put(kart, new Vector3(-3f, 0f, 20f));
		Host.Wait(0.1f);
		Assert.Equal("100 / 150", Text("p1TxtGold"));
		Assert.False(KartGameManager.sInstance.mStatistics.IsVisible);
		Put(kart, new Vector3(3f, 0f, 20f));
		Host.Wait(0.1f);
		Assert.Equal(Win, Banner("SoloHint"));

		Fresh.Start();
		KartGameManager.sTrackId = 0;
		KartGameManager.sSchedule = 2;
		AssetsHelper.Instance.ModeDefs.goldDefs[0].maxTime = 2f;
		kart = Load();
		SkipIntro(3.5f);
		Put(kart, new Vector3(-3f, 0f, 20f));
		Host.Wait(2.5f);
		Assert.Equal(Lose, Banner("SoloHint"));
		Assert.Equal(100, kart.Gold);
	}

	[Fact]
	public void BossRaceIsWonByCatchingTheBossStartedFirst()
	{
		NSRouteController kart = Race(2, 2, 0);
		Assert.Equal(ModeNameRefs.G_Def.Boss, KartGameManager.sInstance.GMode);
		Assert.Equal(2, KartGameManager.sInstance.KartCount);
		// One lap, the boss 3 s ahead: the traffic lights start as soon as the intro ends.
		BossMode boss = (BossMode)KartGameManager.sInstance.GJudger.ModeDefs;
		boss.laps = 1;
		boss.PlayerStartTime = 3f;
		SkipIntro(3.5f);
		Drive(30f, kart);
		Assert.Equal(Win, Banner("SoloHint"));
		Assert.Equal(0, kart.Rank);
	}

	[Fact]
	public void TheBossDrivesWhileThePlayerWaitsForPlayerStartTime()
	{
		NSRouteController kart = Race(2, 2, 0);
		NSRouteController boss = Kart("AIKart_0");
		Vector3 start = kart.transform.position;
		SkipIntro(0.5f);
		Input.KeyDown(KeyCode.UpArrow, true);
		Host.Wait(1f);
		// PlayerStartTime 5 less the 3 s of lights: the countdown has not begun.
		Assert.Equal("00:03", Text("p1TxtTime"));
		Assert.Null(Host.Find("TrafficLights"));
		Assert.True(Vector3.Distance(start, kart.transform.position) < 0.1f);
		Assert.True(boss.Distance > 1f);
		Host.Wait(1f);
		Assert.NotNull(Host.Find("TrafficLights"));
		Assert.True(Vector3.Distance(start, kart.transform.position) < 0.1f);
		Host.Wait(3.5f);
		Assert.True(kart.Distance > 5f);
		Assert.Null(Host.Find("p1TxtTime"));
	}

	[Fact]
	public void SurvivalBlowsUpTheLastKartInTurnUntilThePlayerIsLeft()
	{
		NSRouteController kart = Race(1, 2, 0);
		Assert.Equal(ModeNameRefs.G_Def.Survival, KartGameManager.sInstance.GMode);
		List<NSRouteController> karts = KartGameManager.sInstance.Karts;
		List<NSRouteController> blown = new List<NSRouteController>();
		bool lastOnes = true;
		// Each kart blown up is the one furthest behind.
		NSRouteManager.Instance.evtRemoveKart += k =>
		{
			blown.Add(k);
			foreach (NSRouteController other in karts) lastOnes &= k.Distance <= other.Distance;
		};
		SkipIntro(3.5f);
		int blast = int.Parse(Text("p1TxtBlast").Substring(3));
		Drive(4f, kart);
		Assert.Equal(blast - 4, int.Parse(Text("p1TxtBlast").Substring(3)));
		Drive(30f, kart);
		Assert.Equal(Win, Banner("SoloHint"));
		Assert.Equal(3, blown.Count);
		Assert.True(lastOnes);
		foreach (NSRouteController k in blown) Assert.False(k.gameObject.activeSelf);
		Assert.Equal(new List<NSRouteController> { kart }, karts);
	}

	[Fact]
	public void APlayerLeftLastIsBlownUpAndLoses()
	{
		NSRouteController kart = Race(1, 2, 0);
		SkipIntro(3.5f);
		Host.Wait(6f);
		Assert.True(kart.gameObject.activeSelf);
		Assert.Same(kart, KartGameManager.sInstance.Karts[3]);
		Host.Wait(2.5f);
		Assert.Equal(Lose, Banner("SoloHint"));
		Assert.False(kart.gameObject.activeSelf);
	}

	[Fact]
	public void TwoPlayersDriveByTheirOwnKeysOnSplitScreensAndTheBetterRankedWins()
	{
		NSRouteController p1 = Race(0, 0, KartGameManager.Mode_P2);
		NSRouteController p2 = Kart(KartGameManager.Kart_P2);
		// Two players and the doubles' AI count; one lap, the results a second after the first finish.
		Assert.Equal(4, KartGameManager.sInstance.KartCount);
		LapsMode laps = (LapsMode)KartGameManager.sInstance.GJudger.ModeDefs;
		laps.laps = 1;
		laps.winDelay = 1f;
		SkipIntro(3.5f);
		KartGameManager game = KartGameManager.sInstance;
		Assert.Equal(new Rect(0f, 0f, 0.5f, 1f), game.m_CameraP1.m_Camera.rect);
		Assert.Equal(new Rect(0.5f, 0f, 0.5f, 1f), game.m_CameraP2.m_Camera.rect);
		Assert.Same(p2.Controller, game.m_CameraP2.target);

		// Player two's forward key moves player two only.
		Vector3 start = p1.transform.position;
		Input.KeyDown(KeyCode.UpArrow, true);
		Host.Wait(1f);
		Input.KeyUp(KeyCode.UpArrow);
		Assert.True(p2.Distance > 5f);
		Assert.True(Vector3.Distance(start, p1.transform.position) < 0.1f);
		Assert.Equal(UIDefs.SPR_RANK_NAMES[p2.Rank], Host.Find("p2SprRank").GetComponent<UISprite>().spriteName);
		Assert.Equal(UIDefs.SPR_RANK_NAMES[2], Host.Find("p1SprRank").GetComponent<UISprite>().spriteName);

		Drive(40f, p1, p2);
		Assert.True(p2.Rank < p1.Rank);
		Assert.Equal(Lose, Banner("DoubleHintP1"));
		Assert.Equal(Win, Banner("DoubleHintP2"));
	}
}
