/*
 * A selectable mission entry. Setting IsClear shows or hides the medal sprite, and a click passes
 * this entry to the delegate given through Receiver, if one is set. Start redraws the medal for a
 * value assigned before it ran.
 */
using UnityEngine;

public class UIMission : MonoBehaviour
{
	public bool IsClear {
		get {
			return this.mIsClear;
		}
		set {
			this.mIsClear = value;
			this.refreshMedal();
		}
	}

	public UIMission.OnSelected Receiver {
		set {
			this.mReceiver = value;
		}
	}

	private void Start()
	{
		this.refreshMedal();
	}

	private void Update()
	{
	}

	private void OnClick()
	{
		if (this.mReceiver != null) {
			this.mReceiver(this);
		}
	}

	private void refreshMedal()
	{
		// Without a medal sprite the flag is still stored; only the redraw is skipped.
		if (this.spriteMedal != null) {
			if (this.mIsClear) {
				this.spriteMedal.enabled = true;
			} else {
				this.spriteMedal.enabled = false;
			}
		}
	}

	public UILabel labelName;

	public UISprite spriteMedal;

	private bool mIsClear;

	private UIMission.OnSelected mReceiver;

	public delegate void OnSelected(UIMission mission);
}
