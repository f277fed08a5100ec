/*
 * Loading screen that loads the scene stored in the static nextScene in the background and holds
 * it for at least minLoadingTime seconds. Update steps through Check, WaitingStream while the
 * scene cannot be streamed yet, StartLoading, Ready and Finished. The async load starts with
 * activation held back and is released once the minimum time has passed. For the two world scenes
 * it also shows a hint panel with the current mode and the key bindings from InputConfig's
 * s-prefixed configs.
 */
using System;
using UnityEngine;

public class UILoading : MonoBehaviour
{
	private void Start()
	{
		this.detectionShowHint();
		this.nextSceneName = NSSceneManager.GetSceneName(UILoading.nextScene);
		this.mStatus = UILoading.E_Status.Check;
		this.groupHint.SetActive(this.mShowHint);
		if (this.mShowHint) {
			this.setKeyConfigs();
			this.setGameConfig();
		}
	}

	private void Update()
	{
		switch (this.mStatus) {
		case UILoading.E_Status.Check:
			// Check tests once; when the scene cannot be streamed yet, WaitingStream polls again
			// every frame.
			if (Application.CanStreamedLevelBeLoaded(this.nextSceneName)) {
				this.mStatus = UILoading.E_Status.StartLoading;
			} else {
				this.mStatus = UILoading.E_Status.WaitingStream;
			}
			break;
		case UILoading.E_Status.WaitingStream:
			if (Application.CanStreamedLevelBeLoaded(this.nextSceneName)) {
				this.mStatus = UILoading.E_Status.StartLoading;
			}
			break;
		case UILoading.E_Status.StartLoading:
			// startLoading runs only once, because the state moves to Ready in the same frame.
			this.startLoading();
			this.mStatus = UILoading.E_Status.Ready;
			break;
		case UILoading.E_Status.Ready:
			this.mUseTime += Time.deltaTime;
			// mUseTime builds up only in Ready, so the minimum wait counts from the start of the
			// load. With minLoadingTime 2, activation is released on the first Ready frame after
			// more than 2 seconds of summed deltaTime. Finished has no case, so Update does
			// nothing after that.
			if (this.mUseTime > this.minLoadingTime && !this.mAsyncOp.allowSceneActivation) {
				this.mAsyncOp.allowSceneActivation = true;
				this.mStatus = UILoading.E_Status.Finished;
			}
			break;
		}
	}

	private void detectionShowHint()
	{
		if (UILoading.nextScene == NSSceneManager.LEVEL_NAMES.World1 || UILoading.nextScene == NSSceneManager.LEVEL_NAMES.World2) {
			this.mShowHint = true;
		} else {
			this.mShowHint = false;
		}
	}

	private void startLoading()
	{
		this.mAsyncOp = Application.LoadLevelAsync(this.nextSceneName);
		// With activation held back, the load proceeds without switching scene until Update sets
		// the flag.
		this.mAsyncOp.allowSceneActivation = false;
	}

	private void setKeyConfigs()
	{
		this.soloKeys.setPlayerKeys(InputConfig.sPlayerInputConfig);
		this.soloKeys.setGlobalKeys(InputConfig.sGlobalSoloInputConfig);
		this.doubleKeys.setPlayersKeys(InputConfig.sPlayer1InputConfig, InputConfig.sPlayer2InputConfig);
		this.doubleKeys.setGlobalKeys(InputConfig.sGlobalDoubleInputConfig);
	}

	private void setGameConfig()
	{
		KartGameManager.sGamePause = false;
		GameModes modeDefs = AssetsHelper.Instance.ModeDefs;
		TrackDefs trackDefs = modeDefs.getTrackDefs(KartGameManager.sWorld, KartGameManager.sTrackId);
		// sSchedule indexes the track's mode list to pick the mode. sAICount is then derived from
		// that mode, sMode and sTrackDifficulty, and the pause flag has already been cleared.
		ModeNameRefs.G_Def mode = trackDefs.modes[KartGameManager.sSchedule];
		KartGameManager.sAICount = modeDefs.getNpcNumber(mode, KartGameManager.sMode, KartGameManager.sTrackDifficulty);
		this.setModeConfig(modeDefs, mode);
	}

	private void setModeConfig(GameModes gDefs, ModeNameRefs.G_Def gMode)
	{
		int i = 0;
		this.spriteMode.spriteName = gDefs.getModeName(gMode);
		(this.txtModeName as UILabelEx).LocalizationId = gDefs.getModeInfo(gMode);
		// rootModeInfos is indexed by the mode's integer enum value; only the matching entry stays
		// active.
		for (i = 0; i < this.rootModeInfos.Length; i++) {
			if (i == (int)gMode) {
				this.rootModeInfos[i].SetActive(true);
			} else {
				this.rootModeInfos[i].SetActive(false);
			}
		}
		// Only Laps fills the player-count panels and the key labels. The panel at index sMode is
		// shown, yet both the solo and the double label sets are refreshed.
		if (gMode == ModeNameRefs.G_Def.Laps) {
			for (i = 0; i < this.playerModes.Length; i++) {
				if (i == KartGameManager.sMode) {
					this.playerModes[i].SetActive(true);
				} else {
					this.playerModes[i].SetActive(false);
				}
			}
			this.soloKeys.refresh();
			this.doubleKeys.refresh();
		}
	}

	public float minLoadingTime = 2f;

	public static NSSceneManager.LEVEL_NAMES nextScene = NSSceneManager.LEVEL_NAMES.UISplash;

	private AsyncOperation mAsyncOp;

	private float mUseTime;

	public GameObject groupHint;

	public UISprite spriteMode;

	public UILabel txtModeName;

	public GameObject[] rootModeInfos;

	public GameObject[] playerModes;

	public UILoading.SoloKeyRefers soloKeys;

	public UILoading.DoubleKeyRefers doubleKeys;

	private UILoading.E_Status mStatus;

	private bool mShowHint;

	private string nextSceneName;

	[Serializable]
	public class SoloKeyRefers
	{
		public void setPlayerKeys(InputConfig.PersonalInputConfig keys)
		{
			this.motorForward.kCode = keys.mMotorForward;
			this.motorBackward.kCode = keys.mMotorBackward;
			this.steerLeft.kCode = keys.mSteerLeft;
			this.steerRight.kCode = keys.mSteerRight;
			this.drift.kCode = keys.mDrift;
			this.useProp.kCode = keys.mUseProp;
			this.reset.kCode = keys.mReset;
		}

		public void setGlobalKeys(InputConfig.GlobalInputConfig keys)
		{
			// Only the pause key is taken from the global config.
			this.pause.kCode = keys.mPause;
		}

		public virtual void refresh()
		{
			this.motorForward.refresh();
			this.motorBackward.refresh();
			this.steerLeft.refresh();
			this.steerRight.refresh();
			this.drift.refresh();
			this.useProp.refresh();
			this.reset.refresh();
			this.pause.refresh();
		}

		public UIKeyRefer motorForward;

		public UIKeyRefer motorBackward;

		public UIKeyRefer steerLeft;

		public UIKeyRefer steerRight;

		public UIKeyRefer drift;

		public UIKeyRefer useProp;

		public UIKeyRefer reset;

		public UIKeyRefer pause;
	}

	[Serializable]
	public class DoubleKeyRefers : UILoading.SoloKeyRefers
	{
		public void setPlayersKeys(InputConfig.PersonalInputConfig p1Keys, InputConfig.PersonalInputConfig p2Keys)
		{
			this.setPlayerKeys(p1Keys);
			this.p2MotorForward.kCode = p2Keys.mMotorForward;
			this.p2MotorBackward.kCode = p2Keys.mMotorBackward;
			this.p2SteerLeft.kCode = p2Keys.mSteerLeft;
			this.p2SteerRight.kCode = p2Keys.mSteerRight;
			this.p2Drift.kCode = p2Keys.mDrift;
			this.p2UseProp.kCode = p2Keys.mUseProp;
			this.p2Reset.kCode = p2Keys.mReset;
		}

		public override void refresh()
		{
			base.refresh();
			this.p2MotorForward.refresh();
			this.p2MotorBackward.refresh();
			this.p2SteerLeft.refresh();
			this.p2SteerRight.refresh();
			this.p2Drift.refresh();
			this.p2UseProp.refresh();
			this.p2Reset.refresh();
		}

		public UIKeyRefer p2MotorForward;

		public UIKeyRefer p2MotorBackward;

		public UIKeyRefer p2SteerLeft;

		public UIKeyRefer p2SteerRight;

		public UIKeyRefer p2Drift;

		public UIKeyRefer p2UseProp;

		public UIKeyRefer p2Reset;
	}

	private enum E_Status
	{
		Check,
		WaitingStream,
		StartLoading,
		Ready,
		Finished
	}
}
