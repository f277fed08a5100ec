using UnityEngine;

/// <summary>
/// ui splash.
/// </summary>
public class UISplash : MonoBehaviour {

	#region 变量 Refers

	/// <summary>
	/// 画质开关。
	/// </summary>
	public UISwitchEx swQuality;
	
	/// <summary>
	/// The sw music.
	/// </summary>
	public UISwitchEx swMusic;
	
	/// <summary>
	/// The sw sfx.
	/// </summary>
	public UISwitchEx swSfx;

	/// <summary>
	/// 背景音乐
	/// </summary>
	public AudioClip musicBackground;

	#endregion

	public float uiAudioVolumeScale = 0.5f;

	private void gameStart()
	{
		NSSceneManager.goScene(NSSceneManager.LEVEL_NAMES.UIMainMenu);
	}

	private void Awake ()
	{
		// 读取游戏键位配置
		InputConfig.Init ();
	}

	// Use this for initialization
	private void Start () {
		// 设置画质选项卡
		UIDefs.Instance.configQuality(swQuality);

		// 设置声音选项卡
		UIDefs.Instance.configMusicAndSfx(swMusic, swSfx);

		// 播放背景音乐
		AudioManager.sInstance.PlayBGM(musicBackground);
		// Applies to UI sounds only; the background music volume is set elsewhere.
		AudioManager.sInstance.UISoundVolume = uiAudioVolumeScale;
	}

	/// <summary>
	/// How to play button clicked
	/// </summary>
	private void howToPlay()
	{
		UIHowtoplay.Open();
	}
}
