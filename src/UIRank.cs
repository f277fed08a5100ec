/*
 * Moves a route's rank label to the slot for its current rank. Each frame it compares the route's
 * Rank with the cached rank. On a change, it tweens to mPoses at the new rank and rewrites the
 * text as the route name plus the one-based rank. Route and setPoses must be assigned before the
 * first Update.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIRank : MonoBehaviour
{
	public NSRouteController Route {
		set {
			this.mRoute = value;
		}
	}

	private void Awake()
	{
		this.twAnim = base.GetComponent<TweenPosition>();
		this.twAnim.onFinished = new UITweener.OnFinished(this.onAnimFinished);
		this.twAnim.from = base.transform.localPosition;
		this.twAnim.to = base.transform.localPosition;
		this.setLabel();
	}

	private void Update()
	{
		this.updatePos();
		this.setText();
	}

	public void setPoses(List<Vector3> poses)
	{
		this.mPoses = poses;
	}

	private void updatePos()
	{
		if (this.rank == this.mRoute.Rank) {
			return;
		}
		this.rank = this.mRoute.Rank;
		this.setText();
		// The tween restarts only when the target slot changes; onAnimFinished then makes the
		// reached position the next start. For example, rank 0 is written as "1".
		if (this.twAnim.to != this.mPoses[this.rank]) {
			this.twAnim.to = this.mPoses[this.rank];
			this.twAnim.Reset();
			this.twAnim.Play(true);
		}
	}

	private void setLabel()
	{
		// The first child with a UILabel is used; if no child has one, mTxt is left null.
		foreach (Transform child in base.transform) {
			this.mTxt = child.GetComponent<UILabel>();
			if (null != this.mTxt) {
				break;
			}
		}
	}

	private void setText()
	{
		this.mTxt.text = this.mRoute.name + " " + (this.rank + 1);
	}

	private void onAnimFinished(UITweener tween)
	{
		this.twAnim.from = base.transform.localPosition;
	}

	public int rank;

	public List<Vector3> mPoses;

	private NSRouteController mRoute;

	private TweenPosition twAnim;

	private UILabel mTxt;
}
