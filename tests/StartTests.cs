using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void SwitchesChangeQualityMusicAndSound()
	{
		Fresh.Start();
		Host.Wait(0.5f);
		Assert.Equal("UISplash", Application.loadedLevelName);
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
	}
}
