/*
 * Drives a bomb fuse display that starts in the Idle state, and Start must run first to cache the
 * spark's start position and the fuse length. In Driving, elapsed time divided by mBombTime slides
 * the spark along the fuse and empties its fill. setBlast hides the bomb, shows a blast animation
 * and resets the fuse; once that animation stops, the bomb reappears and driving resumes.
 * setUrgency tints the bomb, plays its urgency animation and ticks a sound once per whole second.
 */
using UnityEngine;

public class UIBombController : MonoBehaviour
{
	private enum Bb_Status
	{
		Idle,
		Driving,
		Blast
	}

	public Transform p1RootBomb;
	public UISprite spriteBomb;
	public UISpriteAnimation animSpark;
	public UIFilledSprite spriteFuse;
	public UISpriteAnimation p1AnimBlast;

	public AudioClip audioCountDown;

	private float mCountDownTime;
	private int mLastCountDown;

	private Bb_Status mStatus;
	private Vector3 mStartSpark = Vector3.zero;
	private float mFuseLen;
	private Animation mAnimUrgency;
	private bool mInUrgency;
	private float mUseTime;
	private float mBombTime;
	private Color mSaveClr = Color.white;

	public void setBlast()
	{
	    setStatus(Bb_Status.Blast);
	    rewindTime();
	}

	public void setUrgency(bool val, Color urgClr)
	{
		// Repeating the current value is ignored, so the tint, animation and sounds change only on
		// a real switch.
		if(mInUrgency == val)   return;

		mInUrgency = val;
		if(mInUrgency)
		{
			spriteBomb.color = urgClr;
			mAnimUrgency.Play();
			// countdown start
			mCountDownTime = 0;
			mLastCountDown = -1;
			AudioManager.sInstance.PlayUISound(AudioManager.sInstance.mAudioReference.sfx25_bomb_explode);
		}
		else
		{
			spriteBomb.color = mSaveClr;
			mAnimUrgency.Rewind();
		    mAnimUrgency.Stop();
		}
	}

	public void setBombTime(float bombTime)
	{
	    mBombTime = bombTime;
	}

	public void setDriving()
	{
		mStatus = Bb_Status.Driving;
	}

	private void rewindTime()
	{
		mUseTime = 0;
	    updateTimeRatio();
	}

	/// <summary>
	/// The ratio is clamped to 0..1. With mBombTime 10 and 4 s used, the spark moves 0.4 of the
	/// fuse length and the fill becomes 0.6. A bombTime of zero shows the fuse fully burnt.
	/// </summary>
	private void updateTimeRatio()
	{
		float timeRatio = 1;
		if(mBombTime > 0)
		{
			timeRatio = mUseTime / mBombTime;
		}

		if(timeRatio > 1)
		{
			timeRatio = 1;
		}

		Vector3 pos = mStartSpark;
		pos.x = pos.x + timeRatio * mFuseLen;
		animSpark.transform.localPosition = pos;

		timeRatio = 1.0f - timeRatio;

		if(timeRatio < 0)
		{
			timeRatio = 0;
		}

		spriteFuse.fillAmount = timeRatio;
	}

	// Use this for initialization
	void Start ()
	{
		mAnimUrgency = p1RootBomb.GetComponent<Animation>();
		mStartSpark = animSpark.transform.localPosition;
		mFuseLen = spriteFuse.cachedTransform.localScale.x;
	}
	
	// Update is called once per frame
	void Update ()
	{
		int countdown = 0;
		if(mStatus == Bb_Status.Blast)
		{
			if(!p1AnimBlast.isPlaying)
			    setStatus(Bb_Status.Driving);
		}
		else if(mStatus == Bb_Status.Driving)
		{
			mUseTime += Time.deltaTime;
			updateTimeRatio();
		}

		if(mInUrgency)
		{
			mCountDownTime += Time.deltaTime;
			// Whole seconds elapsed; the sound plays whenever this value changes, including the
			// first frame, because mLastCountDown starts at -1.
			countdown = (int)mCountDownTime;
			if(mLastCountDown != countdown)
			{
				mLastCountDown = countdown;
				AudioManager.sInstance.PlayUISound(audioCountDown);
			}

		}


	}

	private void setStatus(Bb_Status status)
	{
		mStatus = status;
		if(mStatus == Bb_Status.Driving)
		{
			p1RootBomb.gameObject.SetActive(true);
		}
		else if (mStatus == Bb_Status.Blast)
		{
			p1RootBomb.gameObject.SetActive(false);
			p1AnimBlast.gameObject.SetActive(true);
			p1AnimBlast.Reset();
		}
	}
}
