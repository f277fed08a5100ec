/*
 * Animates one coverflow card. setNextPosition starts a timed lerp of position and color, and
 * Update advances it, scaling the container by a Gaussian of x. setPosition and reposition snap
 * the card and stop it, and Stop reports idle to the controller. Start fills in the name, track
 * and mode sprites from level.
 */
using UnityEngine;

public class NSCoverflowSprite : MonoBehaviour
{	
	public UIPanel clipPanel;
	public int level;
	public bool isChild = false;
	public UILabel txtLvName;
	public UISprite levelSprite;
	public UISprite lockSprite;
	public UISprite[] modeSprites;
	public Transform container;
	public bool isLocked;
	

	float mCoverflowTime = 0.5f;
	Color mStartColor = Color.white;
	Color mNextColor = Color.white;
	
	float mMovingTime = 0f;
	Vector3 mStartPos = Vector3.zero;
	Vector3 mNextPos = Vector3.zero;
	
	public Color hintColor = Color.white;
	
	enum CF_Status
	{
		move,
		stop
	}
	CF_Status mStatus = CF_Status.stop;
	
	Transform theTransform;
	
	public bool smooth = true;
	public float damping = 60f;
	private Transform mTarget = null;

	void Awake()
	{
		theTransform = transform;
		mStartPos = theTransform.localPosition;
		mNextPos = theTransform.localPosition;
	}
	
	void Start() 
	{	
		theTransform.localRotation = Quaternion.identity;

		refresh();
	}
	
	void Update()
	{
		float pct = 0f;
		Color curColor = mStartColor;
		// Measured before moving; it is used only in the stop state.
		Vector3 dt = theTransform.localPosition - mNextPos;
		
		switch(mStatus)
		{
			case CF_Status.move:
				mMovingTime += Time.deltaTime;
				if(mCoverflowTime > 0)
				{
					pct = mMovingTime / mCoverflowTime;
				}
				// A move time of zero or less snaps straight to the target.
				if(pct > 1.0f || mCoverflowTime <= 0)
				{
					pct = 1.0f;
					theTransform.localPosition = mNextPos;
					mStatus = CF_Status.stop;
				}
				if(mStartColor != mNextColor)
				{
					// Colors are updated only when a fade is pending.
					curColor = Color.Lerp(mStartColor, mNextColor, pct);
					updateColors(curColor);
				}
				
				Vector3 pos = Vector3.Lerp(mStartPos, mNextPos, pct);
				
				//按一个高斯曲线设置缩放  
				float scale = Mathf.Pow(2.7183f, -Mathf.Pow(pos.x/500, 2));  
				    //gapx = 500时，中间显示比较突出  
				
				theTransform.localPosition = pos;
				// At x 0 the scale is 1, at 500 about 0.37, and at 1000 about 0.018.
				container.localScale = new Vector3(scale, scale, 1);
				break;
			case CF_Status.stop:
				// If the card has drifted more than one unit from its target, it glides back over
				// mCoverflowTime.
				if(dt.sqrMagnitude > 1)
				{
					mMovingTime = 0f;
					mStartPos = theTransform.localPosition;
					mStatus = CF_Status.move;
				}
				break;
		}
	}	
	
	public void setPosition(Vector3 pos)
	{
		theTransform.localPosition = pos;
		mStartColor = hintColor;
		mNextColor = hintColor;
		updateColors(hintColor);
		reposition();
		
		float scale = Mathf.Pow(2.7183f, -Mathf.Pow(pos.x/500, 2));
		container.localScale = new Vector3 (scale, scale, 1);
	}
	
	public void reposition()
	{
		mMovingTime = 0f;
		mStartPos = theTransform.localPosition;
		mNextPos = theTransform.localPosition;
		theTransform.localRotation = Quaternion.identity;
		mStatus = CF_Status.stop;
	}
	
	public void setTarget(Transform target)
	{
		mTarget = target;
	}
	
	public void setNextPosition(Vector3 pos, float time, Color cls)
	{
		mCoverflowTime = time;
		mMovingTime = 0;
		// The fade starts from the last target color, and hintColor takes the new one at once.
		mStartColor = hintColor;
		mNextColor = cls;
		hintColor = cls;
		mStartPos = theTransform.localPosition;
		mNextPos = pos;
		mStatus = CF_Status.move;
	}
	
	void updateColors(Color cls)
	{
		levelSprite.color = cls;
		lockSprite.color = cls;
		foreach (UISprite v in modeSprites)
		{
			v.color = cls;
		}
	}
	
	public bool Stop
	{
		get
		{
			if(mStatus == CF_Status.stop)
			{
				return true;
			}
			return false;
		}
	}
	
	public void setLock(bool isLock)
	{
		isLocked = isLock;
		lockSprite.gameObject.SetActive(isLock);
	}
	
	public void setSprites(NSCoverflowSprite srcSprite)
	{
		// Awake has already run during Instantiate, so theTransform is set; the copied level is
		// used by refresh in Start.
		theTransform.parent = srcSprite.theTransform.parent;
		theTransform.localScale = srcSprite.theTransform.localScale;
		setLock(srcSprite.isLocked);
		level = srcSprite.level;
	}
	
	public void refresh()
	{
		int trackId = 0, worldId = 0, i = 0; 
		GameModes gameModes = null;
		TrackDefs trackDefs = null;
		
		// Level packs three tracks per world; for example, level 7 is world 2, track 1.
		worldId = level / UIDefs.TRACKS_IN_WORLD;
		trackId = level % UIDefs.TRACKS_IN_WORLD;
		
		gameModes = AssetsHelper.Instance.ModeDefs;
		trackDefs = gameModes.getTrackDefs(worldId, trackId);

		(txtLvName as UILabelEx).LocalizationId = UIDefs.LV_NAME_IDS[level];
		levelSprite.spriteName = gameModes.getTrackName(level);
		for(i = 0; i < modeSprites.Length; i ++)
		{
			// trackDefs.modes needs at least as many entries as modeSprites.
			modeSprites[i].spriteName = gameModes.getModeName(trackDefs.modes[i]);
		}
	}
	
}
