/*
 * Passes clicks on this object to the onStateChanged delegate, and reads the checked state of a
 * UICheckbox on the same object, giving false when there is none or before Start has run.
 */
using UnityEngine;

public class CheckboxMessage : MonoBehaviour {

	public delegate void OnStateChanged(CheckboxMessage msg);
	public OnStateChanged	onStateChanged;

	void Start () {
		mCheckbox	= GetComponent<UICheckbox>();
	}

	public bool IsChecked{
		get {
			if (null != mCheckbox){
				return mCheckbox.isChecked;
			}
			return false;
		}
	}

	private void OnClick()
	{
		if (null != onStateChanged)
		{
			onStateChanged(this);
		}
	}

	private UICheckbox	mCheckbox;
}
