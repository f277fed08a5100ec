/*
 * Switches a panel between a highlighted and a normal look by swapping which background is active
 * and recoloring the first child label; Awake starts it in the normal look.
 */
using UnityEngine;

public class UIGiftPanel : MonoBehaviour
{
	public void Awake()
	{
		this.txtInfo = base.GetComponentInChildren<UILabelEx>();
		this.setHighLight(false);
	}

	public void setHighLight(bool isLight)
	{
		this.highlightBg.gameObject.SetActive(isLight);
		this.normalBg.gameObject.SetActive(!isLight);
		if (isLight) {
			this.txtInfo.color = this.highlightColor;
		} else {
			this.txtInfo.color = this.normalColor;
		}
	}

	public Transform normalBg;

	public Transform highlightBg;

	public Color normalColor = Color.white;

	public Color highlightColor = Color.yellow;

	private UILabelEx txtInfo;
}
