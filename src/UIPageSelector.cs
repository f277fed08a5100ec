/*
 * Moves the selector marker onto the given page's dot; a page at or past the dot count leaves it
 * in place.
 */
using UnityEngine;

public class UIPageSelector : MonoBehaviour
{
	public void setPage(int page)
	{
		if (page < this.pageDots.Length) {
			this.pageSelector.localPosition = this.pageDots[page].localPosition;
		}
	}

	public Transform[] pageDots;

	public Transform pageSelector;
}
