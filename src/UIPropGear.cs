using UnityEngine;

/// <summary>
/// Boost gauge. It lights gears 0 through the computed gear.
/// </summary>
public class UIPropGear : MonoBehaviour
{
	public void setGear(float val)
	{
		int num = 0;
		this.calculateGear(val);
		for (num = 0; num < this.UIGears.Length; num++) {
			if (num <= this.mGear) {
				this.UIGears[num].SetActive(true);
			} else {
				this.UIGears[num].SetActive(false);
			}
		}
	}

	private void calculateGear(float val)
	{
		int num = 0;
		float num2 = 0f;
		Debug.Log("name = " + base.name + ", val = " + val);
		num = this.UIGears.Length - 1;
		num2 = this.maxValue;
		// Steps down one gear per gapValue below maxValue. Example with 8 gears, max 140 and gap
		// 10: a value of 125 gives gear 5, and any value of 70 or less gives gear 0.
		while (val < num2) {
			num2 -= this.gapValue;
			num--;
			if (num < 0) {
				break;
			}
		}
		// Gear 0 is always lit, even for very low values.
		if (num < 0) {
			num = 0;
		}
		this.mGear = num;
	}

	public GameObject[] UIGears;

	private int mGear;

	public float maxValue = 140f;

	public float gapValue = 10f;
}
