/*
 * Pauses and resumes the race through a scaling menu. Opening sets the global pause flag, sets
 * timeScale to 0, pauses audio, hides the listed other panels and shows the ad action. show plays
 * the scale tween from its start, while showImmediately jumps straight to its end scale. hide
 * plays the tween backwards and attaches onClose, which restores time, clears the pause flag,
 * deactivates the menu and re-activates the panels that were active at opening. Retry and quit
 * never call hide, so they restore time, the pause flag and audio themselves before changing
 * scene.
 */
using BombItLocalization;
using UnityEngine;

public class UIGamePause : MonoBehaviour
{
	private void Awake()
	{
		this.mTweener = base.GetComponent<TweenScale>();
		// The flag array is sized once, to the panel list's length at Awake, so otherUI must keep
		// that length afterwards.
		this.otherUIActive = new bool[this.otherUI.Length];
	}

	private void Start()
	{
		GameModes modeDefs = AssetsHelper.Instance.ModeDefs;
		this.spriteMode.spriteName = modeDefs.getModeName(KartGameManager.sInstance.GMode);
		(this.txtMode as UILabelEx).LocalizationId = modeDefs.getModeInfo(KartGameManager.sInstance.GMode);
		UIDefs.Instance.configQuality(this.swQuality);
		UIDefs.Instance.configMusicAndSfx(this.swMusic, this.swSfx);
	}

	public void onTrafficChanged(UITrafficLights.Tf_Type type)
	{
		if (type == UITrafficLights.Tf_Type.Number) {
		}
	}

	public void show()
	{
		if (!this.internalShow()) {
			return;
		}
		base.transform.localScale = this.mTweener.from;
		this.mTweener.Play(true);
	}

	public void showImmediately()
	{
		if (!this.internalShow()) {
			return;
		}
		base.transform.localScale = this.mTweener.to;
	}

	private bool internalShow()
	{
		// Opening is refused while the menu is already open or once the judger reports the race
		// finished; nothing changes and no tween plays.
		if (this.mVisible || KartGameManager.sInstance.GJudger.isFinish()) {
			return false;
		}
		KartGameManager.sGamePause = true;
		Time.timeScale = 0f;
		base.gameObject.SetActive(true);
		this.mVisible = true;
		// Records each panel's own active flag before hiding it so onClose can restore exactly the
		// ones that were visible. Opened again while the close tween still plays, the panels are
		// still hidden, so the flags of the first opening are kept; the close stops and its handler
		// goes, so it cannot deactivate the reopened menu.
		for (int i = 0; i != this.otherUI.Length; i++) {
			if (this.mTweener.onFinished == null) {
				this.otherUIActive[i] = this.otherUI[i].activeSelf;
			}
			this.otherUI[i].SetActive(false);
		}
		this.mTweener.onFinished = null;
		this.mTweener.enabled = false;
		AudioManager.PauseSound = true;
		this.adAction.show();
		return true;
	}

	public void hide()
	{
		// hide does not touch timeScale or the pause flag; those are restored only in onClose,
		// when the reverse tween reports it has finished.
		this.mVisible = false;
		this.mTweener.Play(false);
		this.mTweener.onFinished = new UITweener.OnFinished(this.onClose);
		this.adAction.hide();
		AudioManager.PauseSound = false;
	}

	private void buttonPause()
	{
		this.show();
	}

	private void buttonResume()
	{
		// The item key is re-read for each player present; the second player is skipped when it is
		// null.
		KartGameManager.sInstance.GJudger.Player1.mKtInput.setItemUKey();
		if (null != KartGameManager.sInstance.GJudger.Player2) {
			KartGameManager.sInstance.GJudger.Player2.mKtInput.setItemUKey();
		}
		KartGameManager.sInstance.txtPauseRefer.setPauseKeyHint();
		this.hide();
	}

	private void buttonHowToPlay()
	{
		UIHowtoplay.Open();
	}

	private void buttonRetry()
	{
		Time.timeScale = 1f;
		// Only worlds 0 and 1 set a scene; any other world leaves UILoading.nextScene at whatever
		// value it already held.
		if (KartGameManager.sWorld == 0) {
			UILoading.nextScene = NSSceneManager.LEVEL_NAMES.World1;
		} else if (KartGameManager.sWorld == 1) {
			UILoading.nextScene = NSSceneManager.LEVEL_NAMES.World2;
		}
		KartGameManager.sGamePause = false;
		AudioManager.PauseSound = false;
		NSSceneManager.goScene(NSSceneManager.LEVEL_NAMES.UILoading);
	}

	private void buttonQuit()
	{
		Time.timeScale = 1f;
		KartGameManager.sGamePause = false;
		AudioManager.PauseSound = false;
		NSSceneManager.goScene(NSSceneManager.LEVEL_NAMES.UIMainMenu);
	}

	private void onClose(UITweener tween)
	{
		Time.timeScale = 1f;
		KartGameManager.sGamePause = false;
		this.mTweener.onFinished = null;
		base.gameObject.SetActive(false);
		for (int i = 0; i != this.otherUI.Length; i++) {
			// Only panels that are inactive now are set back. A panel that something else switched
			// on during the pause stays on, even if it was off at opening.
			if (!this.otherUI[i].activeSelf) {
				this.otherUI[i].SetActive(this.otherUIActive[i]);
			}
		}
	}

	public UISprite spriteMode;

	public UILabel txtMode;

	public GameObject[] otherUI;

	public UIAdAction adAction;

	public UISwitchEx swQuality;

	public UISwitchEx swMusic;

	public UISwitchEx swSfx;

	private bool mVisible;

	private TweenScale mTweener;

	private bool[] otherUIActive;
}
