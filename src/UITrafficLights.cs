/*
 * Runs the pre-race countdown from time accumulated in Update. The elapsed share of trafficTime
 * picks a Tf_Type step, and each newly reached step lights lamps, swaps the number sprite and
 * plays a sound. At On every lamp switches to the go sprite and evtTrafficChanged fires. At Number
 * it fires again and the object deactivates, which stops Update.
 */
using UnityEngine;

/// <summary>
/// 交通灯控制器，即车们开始比赛前的倒计时。
/// </summary>
public class UITrafficLights : MonoBehaviour {

	public enum Tf_Type
	{
		Off,
		One,
		Two,
		Three,
		On,
		Number,
	}

	/// <summary>
	/// 交通灯状态变化事件。
	/// </summary>
	public System.Action<Tf_Type> evtTrafficChanged;

	/// <summary>
	/// 交通灯图标。
	/// </summary>
	public UISprite[] lamps;

	/// <summary>
	/// 倒计时数字图标。
	/// </summary>
	public UISprite spriteCount;

	/// <summary>
	/// 倒计时总时长。
	/// </summary>
	public float trafficTime = 3.0f;

	private Tf_Type mType;

	private float useTime;

	private int mLastType;

	/// <summary>
	/// 倒计时声效。
	/// </summary>
	public AudioClip audioCountDown;

	// Use this for initialization
	private void Start ()
	{
		mLastType = 0;
		mType = Tf_Type.Off;
	}
	
	// Update is called once per frame
	private void Update ()
	{
		useTime += Time.deltaTime;
		calculateType();
	}

	/// <summary>
	/// 开启倒计时。
	/// </summary>
	public void turnOn()
	{
		gameObject.SetActive(true);
		spriteCount.gameObject.SetActive(false);
	}

	private void calculateType()
	{
		int step = 0;
		int stepCount = 0;

		stepCount = (int)Tf_Type.Number;

		// With stepCount 5 and trafficTime 3, each step lasts 0.6 s: One at 0.6 s, Two at 1.2,
		// Three at 1.8, On at 2.4 and Number at 3.0.
		step = (int)(useTime * (stepCount) / trafficTime);

		// Only a changed step runs changeType. Since mLastType starts at 0, step 0 triggers
		// nothing, and a long frame that jumps two steps runs only the later case.
		if (mLastType != step)
		{
			mLastType = step;
			mType = (Tf_Type)mLastType;
			changeType();
		}
	}

	private void changeType()
	{
		switch (mType)
		{
		case Tf_Type.Off:
			foreach (UISprite sprLamp in lamps)
			{
				sprLamp.spriteName = UIDefs.SPR_TRAFFIC_NAMES[0];
				sprLamp.MakePixelPerfect ();
			}
			break;
		case Tf_Type.One:
			// The number sprite, hidden by turnOn, is shown from the first lit step on.
			spriteCount.gameObject.SetActive(true);
			spriteCount.spriteName = UIDefs.SPR_NUM_NAMES[0];
			spriteCount.MakePixelPerfect();
			lamps[0].spriteName = UIDefs.SPR_TRAFFIC_NAMES[1];
			lamps[0].MakePixelPerfect ();
			// 播放提示音效
			AudioManager.sInstance.PlayUISound(AudioManager.sInstance.mAudioReference.sfx35_count_down_ready);
			break;
		case Tf_Type.Two:
			spriteCount.spriteName = UIDefs.SPR_NUM_NAMES[1];
			spriteCount.MakePixelPerfect();
			lamps[1].spriteName = UIDefs.SPR_TRAFFIC_NAMES[1];
			lamps[1].MakePixelPerfect ();
			// 播放提示音效
			AudioManager.sInstance.PlayUISound(AudioManager.sInstance.mAudioReference.sfx35_count_down_ready);
			break;
		case Tf_Type.Three:
			spriteCount.spriteName = UIDefs.SPR_NUM_NAMES[2];
			spriteCount.MakePixelPerfect();
			lamps[2].spriteName = UIDefs.SPR_TRAFFIC_NAMES[1];
			lamps[2].MakePixelPerfect ();
			// 播放提示音效
			AudioManager.sInstance.PlayUISound(AudioManager.sInstance.mAudioReference.sfx35_count_down_ready);
			break;
		case Tf_Type.On:
			spriteCount.gameObject.SetActive(false);
			foreach (UISprite lamp in lamps)
			{
				lamp.spriteName= UIDefs.SPR_TRAFFIC_NAMES[2];
				lamp.MakePixelPerfect ();
			}
			if (null != evtTrafficChanged)
			{
				evtTrafficChanged(mType);
			}
			// 播放提示音效
			AudioManager.sInstance.PlayUISound(AudioManager.sInstance.mAudioReference.sfx35_count_down_go);
			break;
		case Tf_Type.Number:
			if (null != evtTrafficChanged)
			{
				evtTrafficChanged(mType);
			}
			gameObject.SetActive(false);
			break;
		default:
			break;
		}
	}
}
