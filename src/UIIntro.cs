/*
 * Shows the game mode's intro card before a race. turnOn activates it and counts duration seconds
 * before scaling the card in. When the grow tween ends, the card stays for introTime seconds or
 * until skipped, then scales out. The end of the shrink tween deactivates the object and raises
 * evtIntroEnd. mStatus moves through Countdown, Show, Intro, Hide and Done, and onScaleFinish
 * reads it to tell which direction just finished.
 */
using System;
using BombItLocalization;
using UnityEngine;

public class UIIntro : MonoBehaviour
{
	private void Awake()
	{
		this.tweener.onFinished = new UITweener.OnFinished(this.onScaleFinish);
	}

	private void Update()
	{
		switch (this.mStatus) {
		case UIIntro.It_Status.Countdown:
			this.mDelayDelta += Time.deltaTime;
			if (this.mDelayDelta >= this.duration) {
				this.mDelayDelta = 0f;
				this.show();
			}
			break;
		case UIIntro.It_Status.Intro:
			// During the intro, any key press while the game is not paused calls
			// AfterCameraWalked. The card itself still runs until introTime.
			if (!KartGameManager.sGamePause && Input.anyKeyDown) {
				KartGameManager.sInstance.AfterCameraWalked();
			}
			this.introDelta += Time.deltaTime;
			if (this.introDelta >= this.introTime) {
				this.hide();
			}
			break;
		}
	}

	public void turnOn()
	{
		GameModes modeDefs;
		// A repeat turnOn while visible is ignored, so the timers and mode text are not reset.
		if (this.mVisible) {
			return;
		}
		this.mVisible = true;
		// The end of an earlier intro deactivated this object and detached the finish handler.
		base.gameObject.SetActive(true);
		this.tweener.onFinished = new UITweener.OnFinished(this.onScaleFinish);
		modeDefs = AssetsHelper.Instance.ModeDefs;
		this.spriteMode.spriteName = modeDefs.getModeName(KartGameManager.sInstance.GMode);
		(this.lbIntro as UILabelEx).LocalizationId = modeDefs.getModeInfo(KartGameManager.sInstance.GMode);
		this.mDelayDelta = 0f;
		this.introDelta = 0f;
		this.mStatus = UIIntro.It_Status.Countdown;
	}

	public void turnOff()
	{
		this.hide();
	}

	private void show()
	{
		this.goSkipRoot.SetActive(true);
		this.tweener.gameObject.SetActive(true);
		this.tweener.cachedTransform.localScale = this.tweener.from;
		this.tweener.Play(true);
		this.mStatus = UIIntro.It_Status.Show;
	}

	private void hide()
	{
		this.goSkipRoot.SetActive(false);
		// The skip control is hidden even when the intro is not visible; the tween is reversed
		// only when it is.
		if (!this.mVisible) {
			return;
		}
		this.tweener.Play(false);
		this.mStatus = UIIntro.It_Status.Hide;
	}

	private void onSkip()
	{
		this.hide();
	}

	private void onScaleFinish(UITweener tw)
	{
		UIIntro.It_Status status = this.mStatus;
		if (status != UIIntro.It_Status.Show) {
			if (status == UIIntro.It_Status.Hide) {
				// The handler is detached after the intro ends; a later turnOn attaches it again.
				this.tweener.onFinished = null;
				this.introTurnOff();
				this.mStatus = UIIntro.It_Status.Done;
			}
		} else {
			this.mStatus = UIIntro.It_Status.Intro;
		}
	}

	private void introTurnOff()
	{
		this.mVisible = false;
		base.gameObject.SetActive(false);
		if (this.evtIntroEnd != null) {
			this.evtIntroEnd();
		}
	}

	public float duration = 2f;

	public float introTime = 2f;

	private string[] modeInfos = new string[] {
		"STR_INTRO_LAPS",
		"STR_INTRO_TIME",
		"STR_INTRO_BOSS",
		"STR_INTRO_GOLD",
		"STR_INTRO_SURVIVAL"
	};

	public Action evtIntroEnd;

	public GameObject goSkipRoot;

	public UISprite spriteMode;

	public UILabel lbIntro;

	public TweenScale tweener;

	private float mDelayDelta;

	private float introDelta;

	private UIIntro.It_Status mStatus;

	private bool mVisible;

	private enum It_Status
	{
		Hide,
		Countdown,
		Show,
		Intro,
		Done
	}
}
