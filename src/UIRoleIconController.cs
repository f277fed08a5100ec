/*
 * Drives a role icon through a small state machine advanced in Update. setRouteRef flags a role
 * change, and from Idle that plays the attached Animation. setBlast stops the animation, hides the
 * sprite and moves to Blast. The next two frames fire evtOnEndBlasted once and then destroy the
 * GameObject. Marking the icon urgent rebuilds the sprite from the current route's role and
 * enlarges it by urgencyScale.
 */
using UnityEngine;

/// <summary>
/// ui role icon controller.
/// </summary>
public class UIRoleIconController : MonoBehaviour
{
	private enum Rc_Status
	{
		Idle,
		// 切换中，由Animation驱动
		Changing,
		// 爆炸中，等待爆炸完成
		Blast,
		// 已完成
		Finish,
	}

	/// <summary>
	/// 角色图标。
	/// </summary>
	public UISprite spriteRole;

	/// <summary>
	/// 爆炸结束后事件响应。
	/// </summary>
	public System.Action evtOnEndBlasted;

	private Animation animRole;

	/// <summary>
	/// 紧急状态缩放比例。
	/// </summary>
	public Vector3 urgencyScale = new Vector3(1.1f, 1.1f, 1f);

	private Vector3 mCachedScale = Vector3.one;

	private bool mUrgency;
	/// <summary>
	/// 紧急状态（Hp小于25%）。
	/// </summary>
	public bool IsUrgency
	{
		get
		{
			return mUrgency;
		}
		set
		{
			mUrgency = value;
			// Only a switch to true refreshes the icon, and setting false leaves the scale as it
			// is. onRoleChanged reads mRouteRef, so setRouteRef must have run first.
			if (mUrgency)
			{
				onRoleChanged();
			}
		}
	}

	public bool isChanged;

	public Vector3 CachedScale
	{
		get
		{
			return mCachedScale;
		}
	}

	private void Awake () {
		mUrgency = false;
		mCachedScale = spriteRole.cachedTransform.localScale;
	}

	private NSRouteController mRouteRef;

	private Rc_Status mStatus;

	private void Start () {
		mStatus = Rc_Status.Idle;
		animRole = GetComponent<Animation> ();
	}

	private void Update () {
		switch (mStatus)
		{
		case Rc_Status.Idle:
			// isChanged is cleared only by onRoleChanged, so while it stays true every return to
			// Idle plays the animation again.
			if (isChanged)
			{
				// 播放切换动画
				animRole.Play();
				// 切换状态
				mStatus = Rc_Status.Changing;
			}
			break;
		case Rc_Status.Changing:
			break;
		case Rc_Status.Blast:
			dispatchEvent();
			mStatus = Rc_Status.Finish;
			break;
		case Rc_Status.Finish:
			destroySelf();
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// 设置路线数据。
	/// </summary>
	/// <param name="routeRef">路线数据。</param>
	public void setRouteRef(NSRouteController routeRef)
	{
		// Once blasted, route changes are ignored so the change animation cannot restart; an equal
		// reference sets no flag.
		if (mStatus == Rc_Status.Blast)
		{
			return;
		}
		// 如果角色发生变化，则设置变化标记
		if (mRouteRef != routeRef)
		{
			mRouteRef = routeRef;
			isChanged = true;
		}
	}

	/// <summary>
	/// 设置爆头状态。
	/// </summary>
	public void setBlast()
	{
		// 重置切换动画到第0帧
		animRole.Rewind();
		// 停止切换动画
		animRole.Stop ();
		// 隐藏头像图片
		spriteRole.gameObject.SetActive(false);

		// 记录爆头状态
		mStatus = Rc_Status.Blast;
	}

	/// <summary>
	/// 销毁自己。
	/// </summary>
	private void destroySelf()
	{
		Destroy(gameObject);
	}
	
	/// <summary>
	/// 角色变化事件响应函数。
	/// </summary>
	private void onRoleChanged()
	{
		Vector3 preScale = Vector3.one;
		// 记录变化状态已处理
		isChanged = false;
		// 设置图标名称
		spriteRole.spriteName = mRouteRef.RoleChart.role.spriteName;
		// 把头像图片的原始尺寸设为完美尺寸
		spriteRole.MakePixelPerfect();
		// 记录图标当前比例尺寸
		preScale = spriteRole.cachedTransform.localScale;
		// 判断是否需要设置为紧急比例尺寸
		if (mUrgency)
		{
			// Example: a pixel-perfect scale of (40, 40, 1) times the default (1.1, 1.1, 1) gives
			// (44, 44, 1); icons that are not urgent keep the pixel-perfect scale.
			spriteRole.cachedTransform.localScale = Vector3.Scale(preScale, urgencyScale);
		}
	}

	private void dispatchEvent()
	{
		if (null != evtOnEndBlasted)
		{
			evtOnEndBlasted.Invoke();
		}
		// Clearing the delegate makes the callback fire at most once.
		evtOnEndBlasted = null;
	}

	private void onFinished()
	{
		mStatus = Rc_Status.Idle;
	}
}
