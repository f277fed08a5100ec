/*
 * Xunit tests that run the game from a fresh start and check the splash screen, the main menu, the
 * settings switches and audio looping. Each test begins with Fresh.Start, then drives the game
 * through Host clicks and timed waits. It then asserts on the loaded scene name, quality and mute
 * settings, kart and camera positions, or audio source state.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void GameStartsToAMainMenuWithDrivingKarts()
	{
		Fresh.Start();
		// Before any click, the scene shown is UISplash; one click on btnStart and a 0.1 second
		// wait bring up UIMainMenu.
		Assert.Equal("UISplash", Application.loadedLevelName);
		Assert.True(Host.Click("btnStart"));
		Host.Wait(0.1f);
		Assert.Equal("UIMainMenu", Application.loadedLevelName);
		AudioSource bgm = Host.Find("__AudioManager").GetComponents<AudioSource>()[0];
		Assert.Equal("bgm_mainmenu", bgm.clip.name);
		Assert.True(bgm.isPlaying);

		// FindObjectsOfType returns plain Objects, so each one is cast to NSAICar to reach its
		// transform.
		NSAICar[] karts = (NSAICar[])System.Array.ConvertAll(Object.FindObjectsOfType(typeof(NSAICar)), o => (NSAICar)o);
		Assert.True(karts.Length >= 2);
		// Start positions are captured before the 3 second wait, so each kart must cover more than
		// 10 units in that time.
		Vector3[] starts = System.Array.ConvertAll(karts, k => k.transform.position);
		CameraController camera = Host.Find("KartCamera").GetComponent<CameraController>();
		Vector3 cameraStart = camera.transform.position;
		Host.Wait(3f);
		for (int i = 0; i < karts.Length; i++) Assert.True(Vector3.Distance(starts[i], karts[i].transform.position) > 10f);
		// The camera must follow AIKart_1, move more than 10 units itself and stay within 20 units
		// of that kart.
		Assert.Same(Host.Find("AIKart_1").GetComponent<KartControl>(), camera.target);
		Assert.True(Vector3.Distance(cameraStart, camera.transform.position) > 10f);
		Assert.True(Vector3.Distance(camera.transform.position, camera.target.transform.position) < 20f);
	}

	[Fact]
	public void SwitchesChangeQualityMusicAndSound()
	{
		Fresh.Start();
		Host.Wait(0.5f);
		Assert.Equal("UISplash", Application.loadedLevelName);
		// The level is read on the splash screen so that one click can be checked as exactly one
		// step up.
		int level = QualitySettings.GetQualityLevel();
		Assert.True(Host.Click("swQuality"));
		Assert.Equal(level + 1, QualitySettings.GetQualityLevel());
		Assert.True(Host.Click("swMusic"));
		Assert.True(AudioManager.MuteMusic);
		Assert.True(Host.Click("swSfx"));
		Assert.True(AudioManager.MuteSound);
		Assert.True(Host.Click("swMusic"));
		Assert.False(AudioManager.MuteMusic);
		// A quality switch past its last state wraps to the first level.
		for (int i = level + 1; i < QualitySettings.names.Length; i++) Host.Click("swQuality");
		Assert.Equal(0, QualitySettings.GetQualityLevel());
		// An index outside the switch hides every state and changes no setting.
		UISwitchEx quality = Host.Find("swQuality").GetComponent<UISwitchEx>();
		// names.Length is one past the last valid index.
		quality.setSelected(QualitySettings.names.Length);
		Assert.Equal(0, QualitySettings.GetQualityLevel());
		Assert.DoesNotContain(quality.selectedSprites, sprite => sprite.gameObject.activeSelf);
	}

	[Fact]
	public void ASourcePlayedAgainLoopsOnlyWhenAskedToLoop()
	{
		Fresh.Start();
		AudioManager.VirtualListener listener = AudioManager.sInstance.AddListener(new GameObject("Ear").transform);
		// The clips carry no data; the test compares only which clip object is assigned.
		AudioClip knock = new AudioClip(), whirl = new AudioClip();
		AudioSourceBehaviour source = listener.PlaySound(new GameObject("Kart").transform, knock, 1f);
		// The same clip played again as a loop loops; another clip scheduled on it plays once.
		listener.PlayLoopSound(source, knock, 1f);
		Assert.True(source.m_Source.loop);
		listener.PlaySound(source, whirl, 1f, 0f);
		Assert.Same(whirl, source.m_Source.clip);
		Assert.False(source.m_Source.loop);
	}
}
