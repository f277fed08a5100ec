/*
 * A help popup with pages and key-binding editors for one or two players, kept alive across
 * scenes. The first Open instantiates the prefab, whose Awake stores the single instance; later
 * opens reuse it through initPopup. initPopup opens the input config, binds both label sets to its
 * mCopyOf bindings, and resets to solo mode and the first page. The mode checkboxes switch which
 * label set is shown and pass the mode to InputConfig. Key-change events from InputConfig refresh
 * the visible set or show an error, and Close calls CloseWithoutSave before hiding.
 */
using System;
using BombItLocalization;
using UnityEngine;
using Object = UnityEngine.Object;

public class UIHowtoplay : MonoBehaviour
{
	private void Awake()
	{
		// Open only instantiates the prefab while this static is null, so a single instance
		// normally exists.
		UIHowtoplay._instance = this;
		Object.DontDestroyOnLoad(base.gameObject);
	}

	private void Start()
	{
		this.ckSoleMode.onStateChange = new UICheckbox.OnStateChange(this.onSoleMode);
		this.ckDoubleMode.onStateChange = new UICheckbox.OnStateChange(this.onDoubleMode);
		this.initPopup();
		// The handler stays subscribed while the popup is kept across scene loads and is removed
		// in OnDestroy.
		InputConfig.sInstance.evtKeyReferChanged += this.keyReferChanged;
	}

	private void OnDestroy()
	{
		InputConfig.sInstance.evtKeyReferChanged -= this.keyReferChanged;
	}

	private void initPopup()
	{
		// The labels are bound to the mCopyOf bindings, not to the sPlayerInputConfig-style
		// bindings that UILoading and UIPauseRefer read.
		InputConfig.Open();
		base.gameObject.SetActive(true);
		this.soloKeys.setSoleRefers(InputConfig.sInstance.mCopyOfPlayerInputConfig);
		this.soloKeys.setGlobalRefers(InputConfig.sInstance.mCopyOfGlobalSoloInputConfig);
		this.doubleKeys.setDoubleRefers(InputConfig.sInstance.mCopyOfPlayer1InputConfig, InputConfig.sInstance.mCopyOfPlayer2InputConfig);
		this.doubleKeys.setGlobalRefers(InputConfig.sInstance.mCopyOfGlobalDoubleInputConfig);
		this.mMode = 0;
		this.mCurPage = 0;
		// Whether or not checking the box raises onSoleMode, the explicit onModeChanged call below
		// shows the solo root and refreshes its labels.
		this.ckSoleMode.isChecked = true;
		this.showPage();
		this.onModeChanged();
	}

	private void keyReferChanged(InputConfig.KeyReferChangedStatus status)
	{
		// NotChanged is treated like Changed and redraws the labels, which also restores any label
		// hidden while a key was being captured.
		if (status == InputConfig.KeyReferChangedStatus.Changed || status == InputConfig.KeyReferChangedStatus.NotChanged) {
			if (this.mMode == 0) {
				this.soloKeys.refresh();
			} else if (this.mMode == 1) {
				this.doubleKeys.refresh();
			}
		} else if (status == InputConfig.KeyReferChangedStatus.InvalidKey) {
			// An invalid key only writes the error hint and leaves the key labels as they are.
			this.errHint.text = L.LB_ERR_HINT;
		}
	}

	private void onSoleMode(bool state)
	{
		// An unchecked notification does nothing; the mode changes only when a box becomes
		// checked.
		if (state) {
			this.mMode = 0;
			this.onModeChanged();
		}
	}

	private void onDoubleMode(bool state)
	{
		if (state) {
			this.mMode = 1;
			this.onModeChanged();
		}
	}

	private void onModeChanged()
	{
		if (this.mMode == 0) {
			this.goSoloRoot.SetActive(true);
			this.goDoubleRoot.SetActive(false);
		} else if (this.mMode == 1) {
			this.goSoloRoot.SetActive(false);
			this.goDoubleRoot.SetActive(true);
		}
		// mMode is 0 for solo and 1 for double, and InputConfig.SetMode receives the same value.
		// The labels of the shown set are then refreshed through the Changed branch.
		InputConfig.sInstance.SetMode(this.mMode);
		this.keyReferChanged(InputConfig.KeyReferChangedStatus.Changed);
	}

	private void showPage()
	{
		int i = 0;
		// Only the page at mCurPage is active; an index outside the array leaves every page
		// hidden.
		for (i = 0; i < this.pages.Length; i++) {
			if (i == this.mCurPage) {
				this.pages[i].SetActive(true);
			} else {
				this.pages[i].SetActive(false);
			}
		}
	}

	private void resetKeys()
	{
		// After Reset the shown labels are refreshed through the Changed branch, so they show the
		// reset bindings.
		InputConfig.sInstance.Reset();
		this.keyReferChanged(InputConfig.KeyReferChangedStatus.Changed);
	}

	private void saveKeys()
	{
		InputConfig.sInstance.Save();
	}

	private void gotoPowerUps()
	{
		this.mCurPage = 1;
		this.showPage();
	}

	private void gotoControl()
	{
		this.mCurPage = 0;
		this.showPage();
	}

	private void gotoBack()
	{
		UIHowtoplay.Close();
	}

	public static void Open()
	{
		if (null == UIHowtoplay._instance) {
			Object.Instantiate(AssetsHelper.Instance.PopupDefs.howtoplayRefer.prefab);
		} else {
			UIHowtoplay._instance.initPopup();
		}
	}

	/// <summary>
	/// Requires an existing instance: _instance is dereferenced without a null check.
	/// </summary>
	public static void Close()
	{
		InputConfig.sInstance.CloseWithoutSave();
		UIHowtoplay._instance.gameObject.SetActive(false);
	}

	public GameObject[] pages;

	public UIHowtoplay.SoloKeyRefers soloKeys;

	public UIHowtoplay.DoubleKeyRefers doubleKeys;

	public GameObject goSoloRoot;

	public GameObject goDoubleRoot;

	public UICheckbox ckSoleMode;

	public UICheckbox ckDoubleMode;

	public UILabel errHint;

	private int mMode;

	private int mCurPage;

	private static UIHowtoplay _instance = null;

	[Serializable]
	public class SoloKeyRefers
	{
		/// <summary>
		/// Pause and mute are bound by setGlobalRefers and the rest by setSoleRefers; a label that
		/// was never bound shows the name of its kCode instead.
		/// </summary>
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
			this.mute.refresh();
		}

		public void setSoleRefers(InputConfig.PersonalInputConfigRefer pRefer)
		{
			this.motorForward.keyRefer = pRefer.mMotorForward;
			this.motorBackward.keyRefer = pRefer.mMotorBackward;
			this.steerLeft.keyRefer = pRefer.mSteerLeft;
			this.steerRight.keyRefer = pRefer.mSteerRight;
			this.drift.keyRefer = pRefer.mDrift;
			this.useProp.keyRefer = pRefer.mUseProp;
			this.reset.keyRefer = pRefer.mReset;
		}

		public void setGlobalRefers(InputConfig.GlobalInputConfigRefer gRefer)
		{
			this.pause.keyRefer = gRefer.mPause;
			this.mute.keyRefer = gRefer.mMute;
		}

		public UIKeyRefer motorForward;

		public UIKeyRefer motorBackward;

		public UIKeyRefer steerLeft;

		public UIKeyRefer steerRight;

		public UIKeyRefer brake;

		public UIKeyRefer drift;

		public UIKeyRefer useProp;

		public UIKeyRefer reset;

		public UIKeyRefer pause;

		public UIKeyRefer mute;
	}

	[Serializable]
	public class DoubleKeyRefers : UIHowtoplay.SoloKeyRefers
	{
		/// <summary>
		/// The base call refreshes the first player's and the global labels, then the second
		/// player's; setDoubleRefers likewise fills the first player through setSoleRefers.
		/// </summary>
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

		public void setDoubleRefers(InputConfig.PersonalInputConfigRefer pRefer, InputConfig.PersonalInputConfigRefer p2Refer)
		{
			this.setSoleRefers(pRefer);
			this.p2MotorForward.keyRefer = p2Refer.mMotorForward;
			this.p2MotorBackward.keyRefer = p2Refer.mMotorBackward;
			this.p2SteerLeft.keyRefer = p2Refer.mSteerLeft;
			this.p2SteerRight.keyRefer = p2Refer.mSteerRight;
			this.p2Drift.keyRefer = p2Refer.mDrift;
			this.p2UseProp.keyRefer = p2Refer.mUseProp;
			this.p2Reset.keyRefer = p2Refer.mReset;
		}

		public UIKeyRefer p2MotorForward;

		public UIKeyRefer p2MotorBackward;

		public UIKeyRefer p2SteerLeft;

		public UIKeyRefer p2SteerRight;

		public UIKeyRefer p2Brake;

		public UIKeyRefer p2Drift;

		public UIKeyRefer p2UseProp;

		public UIKeyRefer p2Reset;
	}
}
