/*
 * Lights a row of gear indicators for a value: each gear up to the computed index is active and
 * the rest are inactive.
 */
using UnityEngine;

public class UIPropGear : MonoBehaviour
{
	public void setGear(float val)
	{
		int i = 0;
		this.calculateGear(val);
		for (i = 0; i < this.UIGears.Length; i++) {
			if (i <= this.mGear) {
				this.UIGears[i].SetActive(true);
			} else {
				this.UIGears[i].SetActive(false);
			}
		}
	}

	private void calculateGear(float val)
	{
		int gear = 0;
		float threshold = 0f;
		Debug.Log("name = " + base.name + ", val = " + val);
		gear = this.UIGears.Length - 1;
		threshold = this.maxValue;
		// The search starts at the top gear with maxValue as the threshold, and each step down of
		// gapValue costs one gear. With 5 gears, 140 and 10, a val of 125 passes thresholds 140
		// and 130 and stops at 120, giving gear 2. A val too low for any gear clamps to 0, so gear
		// 0 stays lit.
		while (val < threshold) {
			threshold -= this.gapValue;
			gear--;
			if (gear < 0) {
				break;
			}
		}
		if (gear < 0) {
			gear = 0;
		}
		this.mGear = gear;
	}

	public GameObject[] UIGears;

	private int mGear;

	public float maxValue = 140f;

	public float gapValue = 10f;
}
