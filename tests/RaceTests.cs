using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class RaceTests
{
	// The intro card is up after its delay and tween; a key then ends the camera walk, and the traffic lights run.
	internal static void SkipIntroAndLights()
	{
		Host.Wait(2.5f);
		Host.Press(KeyCode.Space);
		Host.Wait(3.2f);
	}

	// A player's driving: forward held, left or right held while the next checkpoint lies off the nose.
	static void Steer(NSRouteController kart)
	{
		Input.KeyDown(KeyCode.UpArrow, true);
		Vector3 local = kart.transform.InverseTransformPoint(kart.NextCheckPoint.transform.position);
		float angle = Mathf.Atan2(local.x, local.z) * Mathf.Rad2Deg;
		Hold(KeyCode.RightArrow, angle > 8f);
		Hold(KeyCode.LeftArrow, angle < -8f);
	}

	static void Hold(KeyCode key, bool down)
	{
		if (down) Input.KeyDown(key, true);
		else Input.KeyUp(key);
	}

	internal static void Teleport(GameObject kart, Vector3 position)
	{
		kart.transform.position = position;
		Host.Wait(Host.Frame);
	}

	// The karts' engine sounds, which a pause mutes.
	static List<AudioSource> EngineSounds()
	{
		List<AudioSource> list = new List<AudioSource>();
		foreach (GameObject go in Engine.SceneObjects())
			foreach (AudioSource source in go.GetComponents<AudioSource>())
				if (source.isPlaying && source.clip.name == "sfx8_normal_speed") list.Add(source);
		return list;
	}

	static Vector3 CheckPoint(int i)
	{
		return Host.Find("CheckPoint_" + i).transform.position;
	}

	[Fact]
	public void ALapsRaceDrivenByKeysEndsInTheJudgersResult()
	{
		GameObject kart = Fresh.Race("World2", 0, 0);
		KartGameManager game = KartGameManager.sInstance;
		NSRouteController player = kart.GetComponent<NSRouteController>();
		// One lap and a short wait after the first finisher keep the race short.
		LapsMode defs = (LapsMode)game.GJudger.ModeDefs;
		defs.laps = 1;
		defs.winDelay = 0.5f;
		// No items thrown, so the driving decides the places.
		foreach (NSAICar car in Object.FindObjectsOfType(typeof(NSAICar))) car.useItemProp = 0f;
		SkipIntroAndLights();
		Assert.NotNull(Host.Find("HUD"));
		Transform marker = null;
		foreach (Transform t in Host.Find("Map1").transform)
			if (t.GetComponent<UISprite>() != null && t.GetComponent<UISprite>().spriteName == UIDefs.SPR_KART_FACES[0]) marker = t;
		Vector3 markerStart = marker.localPosition, kartStart = kart.transform.position;

		// Laps count from the checkpoints driven through, in the route's order.
		List<string> passed = new List<string> { player.LastHitCheckPoint.name };
		for (float t = 0f; t < 40f && player.Laps == 0; t += Host.Frame)
		{
			Steer(player);
			Host.Wait(Host.Frame);
			string last = player.LastHitCheckPoint.name;
			if (passed[passed.Count - 1] != last) passed.Add(last);
			// The marker moves with its kart (the host's map is drawn at a pixel a metre).
			if (last == "CheckPoint_4") Assert.True(Vector3.Distance(marker.localPosition - markerStart, new Vector3(kart.transform.position.x - kartStart.x, kart.transform.position.z - kartStart.z, 0f)) < 0.1f);
		}
		Assert.Equal(1, player.Laps);
		Assert.Equal(new List<string> { "CheckPoint_0", "CheckPoint_1", "CheckPoint_2", "CheckPoint_3", "CheckPoint_4", "CheckPoint_5", "CheckPoint_6", "CheckPoint_7", "CheckPoint_8", "CheckPoint_0" }, passed);
		foreach (NSRouteController ai in game.Karts)
			if (ai != player) Assert.True(ai.Distance > NSRouteManager.Instance.HalfLapDistance);
		Input.KeyUp(KeyCode.UpArrow);
		Host.Wait(0.6f);

		// The judger decides after the wait: the player, first, wins; the results show the win, then the rewards.
		Assert.Equal(0, player.Rank);
		Assert.Equal("rank_1", game.m_ModeRefs.m_p1UIRef.mLapsRef.p1SprRank.spriteName);
		Assert.True(game.mStatistics.IsVisible);
		Assert.Equal(BombItLocalization.L.TIT_VICTORY, Host.Find("strHint").GetComponent<UILabel>().text);
		Host.Wait(2.5f);
		Assert.NotNull(Host.Find("SoloVictory"));
		Assert.NotEqual("0", Host.Find("txtTotalReward").GetComponent<UILabel>().text);
	}

	[Fact]
	public void AnIntroStartedAgainAfterTheFirstOneStaysItsTimeAndEnds()
	{
		Fresh.Race("World1", 0, 0);
		Host.Wait(10f);
		Assert.Null(Host.Find("UIIntro"));
		UIIntro intro = KartGameManager.sInstance.m_UiIntro;
		bool ended = false;
		intro.evtIntroEnd = () => ended = true;
		intro.turnOn();
		// Its delay, the card scaling in, then a second of its introTime.
		Host.Wait(3.3f);
		Assert.NotNull(Host.Find("IntroCard"));
		Host.Wait(1.7f);
		Assert.True(ended);
		Assert.Null(Host.Find("UIIntro"));
	}

	[Fact]
	public void TheResetKeyPutsTheKartBackAtItsLastCheckpointAndDrivingBackShowsTheWrongWayHint()
	{
		GameObject kart = Fresh.Race("World1", 0, 0);
		NSRouteController player = kart.GetComponent<NSRouteController>();
		SkipIntroAndLights();
		Input.KeyDown(KeyCode.UpArrow, true);
		Host.Wait(2.5f);
		Assert.Equal("CheckPoint_1", player.LastHitCheckPoint.name);
		Assert.Null(Host.Find("P1WrongWay"));

		// Round and back down the route: the hint shows once the kart has gone the wrong way for maxWrongWayTime.
		Input.KeyDown(KeyCode.RightArrow, true);
		Host.Wait(3.5f);
		Input.KeyUp(KeyCode.RightArrow);
		Host.Wait(2.5f);
		Assert.True(Vector3.Dot(kart.transform.forward, Vector3.forward) < 0f);
		Assert.NotNull(Host.Find("P1WrongWay"));

		// The reset key fades the screen, moves the kart to the checkpoint before its next one, facing the route, and
		// gives it back.
		int next = int.Parse(player.NextCheckPoint.name.Substring("CheckPoint_".Length));
		Vector3 last = CheckPoint(next - 1);
		Assert.True(Vector3.Distance(last, kart.transform.position) > 10f);
		// A boost still running when the kart is put back ends with the reset.
		kart.GetComponent<KartEffect>().BeginBoost(32f, 10f);
		Host.Press(KeyCode.R);
		Host.Wait(0.5f);
		Assert.NotEqual(last, kart.transform.position);
		Host.Wait(0.6f);
		// Put back as the fade turns, it is driving again by the next frame.
		Assert.True(Vector3.Distance(last, kart.transform.position) < 1f);
		Assert.True(Vector3.Angle(kart.transform.forward, CheckPoint(next) - CheckPoint(next - 2)) < 1f);
		Host.Wait(0.5f);
		Assert.True(Vector3.Dot(kart.transform.position - last, CheckPoint(next) - last) > 0f);
		Assert.Null(Host.Find("P1WrongWay"));
		Assert.Equal(25f, kart.GetComponent<KartControl>().m_MaxForwardSpeed);
	}

	[Fact]
	public void TheResetFadeCoversItsPlayersViewOnTheTopHalfOfTheScreen()
	{
		Fresh.Race("World1", 0, 0);
		SkipIntroAndLights();
		CameraController camera = KartGameManager.sInstance.m_CameraP1;
		// A view on the screen's top half: the viewport counts y from the bottom, the fade's GUI rect from the top.
		camera.m_Camera.rect = new Rect(0f, 0.5f, 1f, 0.5f);
		Input.KeyDown(KeyCode.UpArrow, true);
		Host.Wait(1f);
		Host.Press(KeyCode.R);
		Host.Wait(Host.Frame);
		FieldInfo cover = typeof(CameraFadeEffect).GetField("mCameraRenderRect", BindingFlags.Instance | BindingFlags.NonPublic);
		Rect rect = (Rect)cover.GetValue(camera.GetComponent<CameraFadeEffect>());
		Assert.Equal(0f, rect.y);
		Assert.Equal(Screen.height / 2f, rect.height);
	}

	[Fact]
	public void AKartLeavingTheGroundIsPutBackAtItsLastCheckpointWithTheOffTrackHint()
	{
		GameObject kart = Fresh.Race("World1", 0, 0);
		NSRouteController player = kart.GetComponent<NSRouteController>();
		SkipIntroAndLights();
		Input.KeyDown(KeyCode.UpArrow, true);
		Input.KeyDown(KeyCode.LeftArrow, true);
		Host.Wait(1f);
		Input.KeyUp(KeyCode.LeftArrow);
		for (float t = 0f; t < 5f && Host.Find("txtOffHint") == null; t += Host.Frame) Host.Wait(Host.Frame);
		Assert.Equal(BombItLocalization.L.LB_OFF_HINT, Host.Find("txtOffHint").GetComponent<UILabel>().text);
		Assert.True(kart.transform.position.x < -28f);
		// Off the ground's edge, before the first checkpoint: back at the head once the screen is dark.
		Host.Wait(1.1f);
		Assert.True(Vector3.Distance(CheckPoint(0), kart.transform.position) < 1f);
		Assert.Equal(1, player.Deaths);
		// The hint goes after maxOffWayTime.
		Host.Wait(1f);
		Assert.Null(Host.Find("txtOffHint"));
	}

	[Fact]
	public void ThePauseKeyFreezesTheRaceResumeGoesOnAndQuitLeavesForTheMainMenu()
	{
		GameObject kart = Fresh.Race("World1", 0, 0);
		NSRouteController player = kart.GetComponent<NSRouteController>();
		SkipIntroAndLights();
		Input.KeyDown(KeyCode.UpArrow, true);
		Host.Wait(1f);

		Host.Press(KeyCode.Escape);
		Host.Wait(0.5f);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(KartGameManager.sGamePause);
		Assert.Null(Host.Find("HUD"));
		Assert.NotNull(Host.Find("UIAdAction"));
		List<AudioSource> engines = EngineSounds();
		Assert.Equal(4, engines.Count);
		Assert.All(engines, source => Assert.True(source.mute));
		Vector3 position = kart.transform.position;
		float time = player.UseTime;
		Host.Wait(1f);
		Assert.Equal(position, kart.transform.position);
		Assert.Equal(time, player.UseTime);
		// The pause menu's switches work while paused.
		Assert.True(Host.Click("swMusic"));
		Assert.True(AudioManager.MuteMusic);

		Assert.True(Host.Click("btnResume"));
		Host.Wait(0.3f);
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(Host.Find("UIGamePause"));
		Assert.NotNull(Host.Find("HUD"));
		Assert.True(kart.transform.position.z > position.z + 2f);

		// The window losing focus while the menu still closes opens it again; resuming brings the HUD and sound back.
		Host.Press(KeyCode.Escape);
		Host.Wait(0.5f);
		Assert.True(Host.Click("btnResume"));
		Race.Focus(false);
		Host.Wait(0.5f);
		Assert.Equal(Vector3.one, Host.Find("UIGamePause").transform.localScale);
		Assert.True(Host.Click("btnResume"));
		Host.Wait(0.3f);
		Assert.NotNull(Host.Find("HUD"));
		Assert.All(EngineSounds(), source => Assert.False(source.mute));

		// The HUD's pause button and the window losing focus open it too; quit leaves for the main menu.
		Assert.True(Host.Click("btnPause"));
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Host.Click("btnResume"));
		Host.Wait(0.3f);
		Race.Focus(false);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(Vector3.one, Host.Find("UIGamePause").transform.localScale);
		Assert.True(Host.Click("btnPauseQuit"));
		Host.Wait(0.1f);
		Assert.Equal("UIMainMenu", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(KartGameManager.sGamePause);
	}

	[Fact]
	public void RetryFromThePauseMenuLoadsTheSameWorldAgainThroughTheLoadingScreen()
	{
		GameObject kart = Fresh.Race("World2", 0, 0);
		SkipIntroAndLights();
		Host.Press(KeyCode.Escape);
		Host.Wait(0.3f);
		Assert.True(Host.Click("btnPauseRetry"));
		Assert.Equal("UILoading", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(KartGameManager.sGamePause);
		Host.Wait(2.5f);
		Assert.Equal("World2", Application.loadedLevelName);
		Assert.True(kart == null);
		Assert.Equal(0, Host.Find(KartGameManager.Kart_P1).GetComponent<NSRouteController>().Laps);
	}

	[Fact]
	public void AKartLeftAloneStaysAndReversingIsHeldAtTheBackwardLimit()
	{
		GameObject kart = Fresh.Race("World1", 0, 0);
		SkipIntroAndLights();
		Vector3 grid = kart.transform.position;
		Host.Wait(1f);
		Assert.True(Vector3.Distance(grid, kart.transform.position) < 0.1f);
		Input.KeyDown(KeyCode.DownArrow, true);
		Host.Wait(3f);
		float speed = Vector3.Dot(kart.rigidbody.velocity, kart.transform.forward);
		Assert.InRange(speed, -8f, -4f);
	}

	// A wall beside the kart that goes with it, along its side probes.
	static void Wall(GameObject kart, float x)
	{
		GameObject wall = new GameObject("Wall", typeof(BoxCollider));
		wall.transform.parent = kart.transform;
		wall.transform.localPosition = new Vector3(x, 0f, 1f);
		wall.transform.localRotation = Quaternion.identity;
		wall.GetComponent<BoxCollider>().size = new Vector3(0.2f, 3f, 3f);
	}

	[Fact]
	public void AnAIKartSteersAwayFromTheCloserSideAndDrivesOnPastARoutesEnd()
	{
		Fresh.Race("World1", 0, 0);
		// No items thrown, so nothing but the walls turns the karts.
		foreach (NSAICar car in Object.FindObjectsOfType(typeof(NSAICar))) car.useItemProp = 0f;
		SkipIntroAndLights();
		// Inside the loop, away from the other karts, with walls on both sides, the left one closer: the kart turns right.
		GameObject ai = Host.Find("AIKart_2");
		ai.transform.position = new Vector3(50f, 0f, 0f);
		ai.transform.rotation = Quaternion.identity;
		Wall(ai, -1.3f);
		Wall(ai, 1.9f);
		float steer = ai.GetComponent<KartControl>().getSteerAngle;
		Host.Wait(3 * Host.Frame);
		Assert.True(ai.GetComponent<KartControl>().getSteerAngle > steer);

		// A checkpoint with no successor ends the route: the kart that passes it drives on without error.
		System.IO.StringWriter log = new System.IO.StringWriter();
		System.IO.TextWriter output = System.Console.Out;
		System.Console.SetOut(log);
		try
		{
			Host.Find("CheckPoint_1").GetComponent<NSCheckPoint>().nextCheckPoints.Clear();
			GameObject driver = Host.Find("AIKart_0");
			Teleport(driver, CheckPoint(0));
			Teleport(driver, CheckPoint(1));
			Host.Wait(1f);
			Assert.True(driver.transform.position.z > CheckPoint(1).z + 5f);
		}
		finally
		{
			System.Console.SetOut(output);
		}
		Assert.DoesNotContain("NSAICar", log.ToString());
	}

	[Fact]
	public void OnlyCheckpointsCrossedInTheRoutesOrderCountALap()
	{
		GameObject kart = Fresh.Race("World1", 0, 0);
		NSRouteController player = kart.GetComponent<NSRouteController>();
		for (int i = 1; i <= 8; i++) if (i != 4) Teleport(kart, CheckPoint(i));
		Teleport(kart, CheckPoint(0));
		Assert.Equal(0, player.Laps);
		Assert.Equal("CheckPoint_4", player.NextCheckPoint.name);
		for (int i = 4; i <= 8; i++) Teleport(kart, CheckPoint(i));
		Teleport(kart, CheckPoint(0));
		Assert.Equal(1, player.Laps);
		// Back over the head takes the lap away again.
		Teleport(kart, CheckPoint(8));
		Assert.Equal(0, player.Laps);
	}

	[Fact]
	public void KartsRankByLapsThenByProgressAlongTheRoute()
	{
		GameObject kart = Fresh.Race("World1", 0, 0);
		SkipIntroAndLights();
		GameObject lapped = Host.Find("AIKart_0"), far = Host.Find("AIKart_1");
		for (int i = 1; i <= 8; i++) Teleport(lapped, CheckPoint(i));
		Teleport(lapped, CheckPoint(0) + Vector3.forward * 3f);
		for (int i = 1; i <= 6; i++) Teleport(far, CheckPoint(i));
		Teleport(far, (CheckPoint(6) + CheckPoint(7)) / 2f);
		Teleport(kart, CheckPoint(1) + Vector3.forward * 3f);
		Host.Wait(Host.Frame);
		Assert.Equal(0, lapped.GetComponent<NSRouteController>().Rank);
		Assert.Equal(1, far.GetComponent<NSRouteController>().Rank);
		Assert.Equal(2, kart.GetComponent<NSRouteController>().Rank);
		Assert.Equal(3, Host.Find("AIKart_2").GetComponent<NSRouteController>().Rank);
		Assert.Equal("rank_3", Host.Find("p1SprRank").GetComponent<UISprite>().spriteName);
		// The rank board: each kart's label says its place and slides to that place's slot.
		Host.Wait(0.4f);
		UIRank[] board = NSRouteManager.Instance.UIShowRanks;
		Assert.Equal("AIKart_0 1", board[1].GetComponentInChildren<UILabel>().text);
		Assert.Equal("Kart_P1 3", board[0].GetComponentInChildren<UILabel>().text);
		Assert.Equal(board[1].mPoses[0], board[1].transform.localPosition);
		Assert.Equal(board[1].mPoses[2], board[0].transform.localPosition);
	}
}
