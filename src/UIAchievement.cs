/*
 * Queued pop-up that announces newly earned achievements one at a time and survives scene loads.
 * Each notice tweens in, stays for showTime seconds counted in Update, and then tweens out. When
 * the hide tween ends, it shows the next queued notice or deactivates the object.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIAchievement : MonoBehaviour {
	
	public UISprite spriteAchievement;
	public UILabel txtAchievement;
	public TweenPosition twPosition;
	public TweenScale twScale;
	
	private List<AchievementManager.Achieve_Modes> achieveList;
	
	private UI_Status mStatus;
	private float showDelta;
	public float showTime = 2f;
	
	private enum UI_Status{
		None,
		Show,
		Hide
	}
	
	// Use this for initialization
	void Awake () {
		initList();
		DontDestroyOnLoad(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		switch (mStatus){
		case UI_Status.None:
			break;
		case UI_Status.Show:
			showDelta += Time.deltaTime;
			if(showDelta >= showTime){
				showDelta = 0f;
				hideAchievement();
			}
			break;
		case UI_Status.Hide:
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// A mode already waiting is not queued twice. During Show, a new mode only waits in the queue,
	/// and tweenerFinish shows it later.
	/// </summary>
	public void addAchievement(AchievementManager.Achieve_Modes mode){
		initList();
		if(!achieveList.Contains(mode)){
            achieveList.Add(mode);
        }

        showAchievement();
    }

    /// <summary>
    /// Takes the oldest queued mode, so callers must have queued at least one.
    /// </summary>
    private void showAchievement() {
        AchievementManager.Achieve_Modes mode = AchievementManager.Achieve_Modes.finishAllHard;
        if (mStatus == UI_Status.Show) {
            return;
        }
        mode = achieveList[0];
        achieveList.Remove(mode);
		AchieveRef aRef = AssetsHelper.Instance.AchieveDefs.getRef(mode);
		txtAchievement.text = BombItLocalization.L.GetString(aRef.txtName);
		spriteAchievement.spriteName = aRef.spriteName;

		// A notice added during the hide tween turns it back, so the hide's finish handler goes.
		twPosition.onFinished = null;
        twScale.Play(true);
        twPosition.Play(true);

        if(!gameObject.activeSelf){
			gameObject.SetActive(true);
		}
		
		showDelta = 0f;
		mStatus = UI_Status.Show;
	}
	
	/// <summary>
	/// Attaching the finish handler after reversing makes the end of the hide tween call
	/// tweenerFinish.
	/// </summary>
	private void hideAchievement(){
        twScale.Play(false);
        twPosition.Play(false);

        twPosition.onFinished = tweenerFinish;
        mStatus = UI_Status.Hide;
    }
	
	/// <summary>
	/// Clears the handler so that a later show tween does not call it again.
	/// </summary>
	private void tweenerFinish(UITweener tween){
		tween.onFinished = null;
		// Is there other achievement?
		if (achieveList.Count > 0){
            showAchievement();
        } else {
			mStatus = UI_Status.None;
			gameObject.SetActive(false);
        }
    }
	
	private void initList(){
		if (achieveList == null){
			achieveList = new List<AchievementManager.Achieve_Modes>();
		}
	}
}
