/*
 * Works like the UIAchievement notice but uses one position tween instead of two. Each notice also
 * plays a sound and restarts a particle burst. It persists across scene loads. Update hides the
 * notice after showTime seconds, and when the hide tween ends it shows the next queued mode or
 * deactivates the object.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIAchievementDialog : MonoBehaviour {
	public UISprite spriteAchievement;
	public UILabel txtAchievement;
	public ParticleSystem particleObtain;
	public TweenPosition twPosition;
	
	public AudioClip audioAchievement;
	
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
	/// Queues each mode at most once; while a notice is showing, the new mode waits for
	/// tweenerFinish.
	/// </summary>
	public void addAchievement(AchievementManager.Achieve_Modes mode){
		initList();
		if(!achieveList.Contains(mode)){
			achieveList.Add(mode);
		}
		
		showAchievement();
	}
	
	/// <summary>
	/// Needs at least one queued mode. MakePixelPerfect resizes the sprite to its image after the
	/// sprite name changes.
	/// </summary>
	private void showAchievement(){
		AchieveRef aRef = null;
		AchievementManager.Achieve_Modes mode = AchievementManager.Achieve_Modes.finishAllHard;
		if (mStatus == UI_Status.Show){
			return;
		}
		mode = achieveList[0];
		aRef = AssetsHelper.Instance.AchieveDefs.getRef(mode);
		achieveList.Remove(mode);

		// A notice added during the hide tween turns it back, so the hide's finish handler goes.
		twPosition.onFinished = null;
		twPosition.Play(true);
		
		if(!gameObject.activeSelf){
			gameObject.SetActive(true);
		}
		
		showDelta = 0f;
		txtAchievement.text = BombItLocalization.L.GetString(aRef.txtName);
		spriteAchievement.spriteName = aRef.spriteName;
		spriteAchievement.MakePixelPerfect();
		mStatus = UI_Status.Show;
		
		AudioManager.sInstance.PlayUISound(audioAchievement);
		playParticleSystem();
	}
	
	/// <summary>
	/// Stopping before Play restarts the burst from the beginning, even if the previous burst is
	/// still running.
	/// </summary>
	private void playParticleSystem(){
		particleObtain.gameObject.SetActive(true);
		particleObtain.Stop();
		particleObtain.Play();
	}
	
	/// <summary>
	/// The finish handler is set after reversing, so the end of the hide tween calls tweenerFinish.
	/// </summary>
	private void hideAchievement(){
		twPosition.Play(false);

		twPosition.onFinished = tweenerFinish;
		mStatus = UI_Status.Hide;
	}
	
	/// <summary>
	/// Clears the handler first so that the next show tween does not trigger it.
	/// </summary>
	private void tweenerFinish(UITweener tween){
		tween.onFinished = null;
		// Is there other achievement?
		if(achieveList.Count > 0){
			showAchievement();
		}else{
			mStatus = UI_Status.None;
			gameObject.SetActive(false);
		}
	}
	
	private void initList(){
		if(achieveList == null){
			achieveList = new List<AchievementManager.Achieve_Modes>();
		}
	}
}
