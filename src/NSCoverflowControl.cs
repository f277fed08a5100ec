/*
 * Gathers the child NSCoverflowSprite cards, sorts them by name, locks those above unlockLevel,
 * and pads both ends with exceedSprites clones so that wrapping looks continuous. Moving the
 * current index sends every card to its new lerp point. LateUpdate waits for the centered card to
 * stop, then passes its level index to endReceiver; startReceiver hears the index when a move
 * begins. Awake must create the lists before Start loads them.
 */
using UnityEngine;
using System.Collections.Generic;

public class NSCoverflowControl : MonoBehaviour
{
	public delegate void OnFinished(int item);
	
	public float gapX = 1f;
	public float gapZ = 0.5f;
	public float coverflowTime = 0.2f;
	public int exceedSprites = 2;
	public Camera coverflowCamera;
	public OnFinished endReceiver;
	public System.Action<int> startReceiver;
	public UILabelEx labelInfo;
	public NSCoverflowSprite prefabCoverflow;
	public int unlockLevel = 0;

	/// <summary>
	/// The number of real levels, taken in loadSprites before padding is added.
	/// </summary>
	int mNumber = 3; //number of level	
	enum Coverflow_Status
	{
		Idle = 0,
		Moving = 1
	}
	Coverflow_Status mStatus = Coverflow_Status.Idle;
	List<NSCoverflowSprite> mSprites;
	List<Vector3> mLerpPoints;
	int mCurSpriteIndex;
	
	void Awake()
	{
		mSprites = new List<NSCoverflowSprite>();
		mLerpPoints = new List<Vector3>();
	}
	
	void Start() 
	{
		loadSprites();
		
		// Starts on the first real card, after the leading clones.
		mCurSpriteIndex = exceedSprites;
		setSprites(true);
	}
	
	void LateUpdate()
	{
		int lvIndex = 0;
		switch(mStatus)
		{
			case Coverflow_Status.Moving:
				if(mSprites[mCurSpriteIndex].Stop)
				{
					mStatus = Coverflow_Status.Idle;
					// Maps a padded index to a level. With exceedSprites 2 and mNumber 3, index 4
					// gives (4-2+3)%3 = 2.
					lvIndex = (mCurSpriteIndex - exceedSprites + mNumber) % mNumber;
					if(endReceiver != null)
					{
						endReceiver(lvIndex);
					}
				}
				break;
		}	
	}
	
	public void setLevel(int level)
	{
		// A level past the last one wraps to the first.
		mCurSpriteIndex = exceedSprites + level;
		if( mCurSpriteIndex >= (exceedSprites + mNumber))
		{
			mCurSpriteIndex = exceedSprites;
		}
		
		setSprites( true );
	}
	
	void setNext()
	{
		int lvIndex = 0;
		// Past the last real card, snap back to the real copy first. With 2 and 3, index 5 (a
		// clone of level 0) snaps to 2, then moves to 3.
		if(mCurSpriteIndex >= exceedSprites + mNumber)
		{
			mCurSpriteIndex = exceedSprites;
			setSprites(true);
		}
		mCurSpriteIndex ++;
		setSprites(false);
		mStatus = Coverflow_Status.Moving;
		if(startReceiver != null)
		{
			lvIndex = (mCurSpriteIndex - exceedSprites + mNumber) % mNumber;
			startReceiver(lvIndex);
		}
		
	}
	
	void setPre()
	{
		int lvIndex = 0;
		
		// Before the first real card, snap forward by mNumber. Index 1 (a clone of the last level)
		// becomes 4.
		if(mCurSpriteIndex < exceedSprites)
		{
			mCurSpriteIndex += mNumber;
			setSprites(true);
		}
		mCurSpriteIndex --;
		setSprites(false);
		mStatus = Coverflow_Status.Moving;
		if(startReceiver != null)
		{
			lvIndex = (mCurSpriteIndex - exceedSprites + mNumber) % mNumber;
			startReceiver(lvIndex);
		}
	}
	
	void setSprites(bool isRest = false)
	{
		int i = 0;
		int n = 0;
		int index = 0;
		Vector3 pos = Vector3.zero;
		
		n = mSprites.Count;
		for(i = 0; i < n; i ++)
		{	
			// Cards at or after the current one take the right-hand points 0, 1, …; earlier cards
			// take the left-hand points starting at n. With n 7 and current 2: card 0 gets 8, card
			// 1 gets 7, card 2 gets 0.
			if(i < mCurSpriteIndex)
			{
				index =  n + (mCurSpriteIndex - 1 - i);
			}
			else
			{
				index = i - mCurSpriteIndex;
			}
			pos = mLerpPoints[index];
			
			// A reset sets the target color and then snaps there, because setPosition stops the
			// move.
			if(isRest)
			{
				// Only the centered, unlocked card is white; all others are gray.
				if(i == mCurSpriteIndex && (!mSprites[i].isLocked))
				{
					mSprites[i].setNextPosition(pos, coverflowTime, Color.white);
				}
				else
				{
					mSprites[i].setNextPosition(pos, coverflowTime, Color.gray);
				}
				mSprites[i].setPosition(pos);
			}
			else 
			{
				if(i == mCurSpriteIndex && (!mSprites[i].isLocked))
				{
					mSprites[i].setNextPosition(pos, coverflowTime, Color.white);
				}
				else
				{
					mSprites[i].setNextPosition(pos, coverflowTime, Color.gray);
				}
			}
		}
	}
	
	void loadSprites()
	{		
		int i = 0;
		NSCoverflowSprite sprite = null;
		
		mSprites.Clear();
		foreach (Transform child in transform)
		{
			sprite = child.GetComponent<NSCoverflowSprite>();
			if(null == sprite)
			{
				continue;
			}
			mSprites.Add(sprite);			
		}
		if(mSprites.Count > 1)
		{
			mSprites.Sort(compareSprite);
		}
		for(i = 0; i < mSprites.Count; i ++)
		{
			if(i > unlockLevel)
			{
				mSprites[i].setLock(true);
			}
			else
			{
				mSprites[i].setLock(false);
			}
		}
		mNumber = mSprites.Count;
		
		// GetRange needs at least exceedSprites real cards.
		if(mSprites.Count >= exceedSprites)
		{
			fillExceedSprites();
		}
		setLerpPoints();
	}
	
	void fillExceedSprites()
	{
		int i;
		List<NSCoverflowSprite> beginPart = null;
		List<NSCoverflowSprite> endPart = null;
		NSCoverflowSprite insertSprite = null;
		// Both ranges are taken before inserting, so the clones copy the real end cards.
		beginPart = mSprites.GetRange(0, exceedSprites);
		endPart = mSprites.GetRange(mSprites.Count - exceedSprites, exceedSprites);
		for(i = 0; i < endPart.Count; i ++)
		{
			insertSprite = newCoverflowSprite(endPart[i]);
			// Inserting at i keeps the end cards in their original order at the front.
			mSprites.Insert(i, insertSprite);
		}
		endPart.Clear();
		endPart = null;
		
		for(i = 0; i < beginPart.Count; i ++)
		{
			insertSprite = newCoverflowSprite(beginPart[i]);
			mSprites.Add(insertSprite);
		}
		beginPart.Clear();
		beginPart = null;
		
		for(i = 0; i < mSprites.Count; i ++)
		{
			mSprites[i].name = "CoverflowSprite_" + i;
		}
	}
	
	void setLerpPoints()
	{
		int i = 0;
		int n = 0;
		Vector3 pos = Vector3.zero;
		mLerpPoints.Clear();
		
		n = mSprites.Count;
		if(n < 2)
		{
			return;
		}

		for(i = 0; i < n; i ++)
		{	
			// The right side includes the center at x 0; the left side starts at 1, giving 2n-1
			// points.
			pos = new Vector3(i*gapX, 0, i * gapZ);
			mLerpPoints.Add(pos);
		}

		for(i = 1; i < n; i ++)
		{
			pos = new Vector3(-1 * i*gapX, 0, i*gapZ);
			mLerpPoints.Add(pos);
		}
		
		reposition();
	}
	
	void reposition()
	{
		int i = 0;
		int n = 0;
		
		n = mSprites.Count;
		for(i = 0; i < n; i ++)
		{	
			if(null != coverflowCamera)
			{
				mSprites[i].setTarget(coverflowCamera.transform);
			}
			// The first layout puts card i at point i, before setSprites remaps them.
			mSprites[i].setPosition(mLerpPoints[i]);
		}
	}
	
	int compareSprite(NSCoverflowSprite one, NSCoverflowSprite two)
	{
		return string.Compare(one.name, two.name);
	}
	
	NSCoverflowSprite newCoverflowSprite(NSCoverflowSprite srcSprite)
	{
		NSCoverflowSprite newSprite = null;
		
		// The clone takes its parent, scale, lock and level from the source.
		newSprite = Instantiate(prefabCoverflow) as NSCoverflowSprite;	
		newSprite.setSprites(srcSprite);
		newSprite.setLock(srcSprite.isLocked);
		
		return newSprite;
	}
	
	
}
