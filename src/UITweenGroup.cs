/*
 * Slides a set of objects into place after a delay. Start shifts each one by offset, and once
 * groupDelay has passed, playGroup tweens each back to its starting position with a staggered
 * delay. When a sound is set, one sound plays as each item's delay passes, and the group then goes
 * Idle.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// ui tween group.
/// </summary>
public class UITweenGroup : MonoBehaviour
{
	private enum Gp_Status
	{
		Delay,
		Play,
		Stop,
		Idle,
	}

	/// <summary>
	/// 组延迟启动。
	/// </summary>
	public float groupDelay = 1.0f;
	
	/// <summary>
	/// 组内每项之间的延迟间隔。
	/// </summary>
	public float gapDelay = 0.2f;

	/// <summary>
	/// 拉伸时长。
	/// </summary>
	public float duration = 0.5f;

	/// <summary>
	/// 位置偏移量。
	/// </summary>
	public Vector3 offset = Vector3.zero;

	/// <summary>
	/// 组内所有需要移动的对象。
	/// </summary>
	public GameObject[] groupTweeners;

	/// <summary>
	/// 穿梭音效。
	/// </summary>
	public AudioClip audioShuttling;

	private float useTime;

	private Gp_Status mStatus;

	/// <summary>
	/// 穿梭音效播放时间列表。
	/// </summary>
	private List<float> playShuttlings;

	// Use this for initialization
	void Start ()
	{
		if (null != audioShuttling)
		{
			playShuttlings = new List<float>();
		}
		resetGroup();
		mStatus = Gp_Status.Delay;
	}
	
	// Update is called once per frame
	void Update ()
	{
		useTime += Time.deltaTime;
		
		switch (mStatus)
		{
		case Gp_Status.Delay:
			if (useTime >= groupDelay)
			{
				playGroup();
				// Resetting here makes the sound schedule count from the moment the group starts.
				useTime = 0f;
				mStatus = Gp_Status.Play;
			}
			break;
		case Gp_Status.Play:
			updateShuttling();
			break;
		case Gp_Status.Stop:
			break;
		case Gp_Status.Idle:
			break;
		default:
			break;
		}
	}

	private void updateShuttling()
	{
		int i = 0;
		// With no sound the list is never created, so this returns and the status stays Play.
		if (null == audioShuttling)
		{
			return;
		}

		for (i = 0; i < playShuttlings.Count; i ++)
		{
			if (useTime > playShuttlings[i])
			{
				playShuttlings.RemoveAt(i);
				AudioManager.sInstance.PlayUISound(audioShuttling);
				// The break plays at most one sound per frame; other passed entries wait for later
				// frames.
				break;
			}
		}

		if (playShuttlings.Count <= 0)
		{
			mStatus = Gp_Status.Idle;
		}
	}

	/// <summary>
	/// 重置组内对象到偏移后的位置。
	/// </summary>
	private void resetGroup()
	{
		int i = 0;
		GameObject tweener = null;
		Vector3 posit = Vector3.zero;
		for (i = 0; i < groupTweeners.Length; i ++)
		{
			tweener = groupTweeners[i];
			posit = tweener.transform.localPosition + offset;
			tweener.transform.localPosition = posit;
		}
	}

	/// <summary>
	/// 播放组动画。
	/// </summary>
	private void playGroup()
	{
		int i = 0;
		GameObject tweener = null;
		Vector3 posit = Vector3.zero;
		TweenPosition tp = null;
		for (i = 0; i < groupTweeners.Length; i ++)
		{
			tweener = groupTweeners[i];
			// The current position already includes offset from resetGroup, so subtracting it
			// tweens back to the original position.
			posit = tweener.transform.localPosition - offset;
			tp = TweenPosition.Begin(tweener, duration, posit);
			tp.method = UITweener.Method.EaseInOut;
			// Example: gapDelay 0.2 with three objects gives delays 0, 0.2 and 0.4 s, which also
			// become the sound times.
			tp.delay = i * gapDelay;
			if (null != playShuttlings)
			{
				playShuttlings.Add(tp.delay);
			}
		}
	}
}
