/*
 * Label for a single key binding. refresh writes the name of the bound key, or of kCode when no
 * binding is set. Clicking an editable label hands the binding to InputConfig and hides the text
 * while InputConfig reports that editing is under way.
 */
using UnityEngine;

public class UIKeyRefer : MonoBehaviour
{
	private void Awake()
	{
		if (null == this.txtKey) {
			this.txtKey = base.GetComponentInChildren<UILabel>();
		}
	}

	private void Update()
	{
	}

	private void OnClick()
	{
		if (!this.editable) {
			return;
		}
		bool editing = InputConfig.sInstance.OnKeyReferClick(this.keyRefer);
		this.txtKey.gameObject.SetActive(!editing);
	}

	public void refresh()
	{
		this.txtKey.gameObject.SetActive(true);
		if (this.keyRefer != null) {
			// sKeyName is indexed by the KeyCode's integer value, so it must have an entry for
			// every code used.
			this.txtKey.text = InputConfig.sKeyName[(int)this.keyRefer.mKey];
		} else {
			this.txtKey.text = InputConfig.sKeyName[(int)this.kCode];
		}
	}

	public InputConfig.KeyRefer keyRefer;

	public UILabel txtKey;

	public KeyCode kCode = KeyCode.A;

	public bool editable = true;
}
