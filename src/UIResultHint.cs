/*
 * Victory or defeat banner for one kart. checkWinner shows it once: it compares the winner with
 * the assigned kart, sets the trophy and the localized title, and plays a scale-in tween. If
 * evtHintFinish is set when the banner is shown, it fires when the tween ends. hide deactivates
 * the banner and detaches that handler.
 */
using System;
using UnityEngine;

public class UIResultHint : MonoBehaviour
{
	private void show(bool isVictory)
	{
		base.gameObject.SetActive(true);
		this.sprTrophy.gameObject.SetActive(isVictory);
		if (isVictory) {
			(this.strHint as UILabelEx).LocalizationId = "TIT_VICTORY";
		} else {
			(this.strHint as UILabelEx).LocalizationId = "TIT_FAILURE";
		}
		if (this.evtHintFinish != null) {
			this.mTweener.onFinished = new UITweener.OnFinished(this.tweenerFinish);
		}
		this.mTweener.cachedTransform.localScale = this.mTweener.from;
		this.mTweener.Play(true);
	}

	public void checkWinner(NSRouteController winner)
	{
		// An active banner means a result is already shown, so later winners are ignored until
		// hide.
		if (base.gameObject.activeSelf) {
			return;
		}
		if (winner == this.kart) {
			this.show(true);
		} else {
			this.show(false);
		}
	}

	public void hide()
	{
		base.gameObject.SetActive(false);
		this.mTweener.onFinished = null;
	}

	private void tweenerFinish(UITweener tweener)
	{
		this.evtHintFinish();
	}

	public TweenScale mTweener;

	public UISprite sprTrophy;

	public UILabel strHint;

	public NSRouteController kart;

	public Action evtHintFinish;
}
