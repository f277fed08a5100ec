/*
 * Shows a price button, replaying its scale tween from the start pose on each show, and forwards
 * clicks to evtBuyClick when one is set.
 */
using UnityEngine;

public class UIBuyRefer : MonoBehaviour
{
	public System.Action evtBuyClick;

	public TweenScale twPrice;
	public UILabel txtPrice;

	public void show(int price)
	{
		gameObject.SetActive(true);
		txtPrice.text = "$" + price;
		twPrice.cachedTransform.localScale = twPrice.from;
		twPrice.Reset();
		twPrice.Play(true);
	}

	public void hide()
	{
		gameObject.SetActive(false);
	}

	void OnClick()
	{
		if(evtBuyClick != null)
		{
			evtBuyClick();
		}
	}
}
