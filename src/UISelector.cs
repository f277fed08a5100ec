/*
 * Shows parts as a vertical strip of icons under rootSprites and scrolls it with a TweenPosition
 * to pick a wheel, kart, role, glider or texture. loadIcons sorts the icon children by name and
 * pads both ends with clones. A wrapped step first scrolls onto a clone, and onTweenerFinish then
 * snaps to the real icon without animation. mCurIdx is the wrapped part index passed to
 * carControl, while mShowIdx is the unwrapped scroll target. For wheels, karts and gliders,
 * checkPart shows the buy panel for unowned parts. buyPart, raised by that panel, charges coins
 * and unlocks the part.
 */
using UnityEngine;
using System.Collections.Generic;

/**
 * UI轮盘滚选器，用于滚动方式选择车轮、车身、角色、滑翔翼。
 **/
public class UISelector : MonoBehaviour
{
	public enum PartType
	{
		None,

		Wheel,
		Kart,
		Role,
		Glider,
		Tex,
	}

	private enum Sel_Status
	{
		Idle,
		Moving,
	}

	/// <summary>
	/// UI选择器类型。
	/// </summary>
	public PartType carType;

	/// <summary>
	/// the car control.
	/// </summary>
	public NSSelectedCarLogic carControl;

	/// <summary>
	/// the count of sprite for extra use.
	/// </summary>
	public int extraNumber = 2;

	public float cellWidth = 100.0f;
	/// <summary>
	/// Vertical spacing between icons, used both by the layout in loadIcons and by the scroll
	/// target in startTween.
	/// </summary>
	public float cellHeight = 50.0f;

	/// <summary>
	/// 节点名称前缀。
	/// </summary>
	private const string PreName = "Icon_";

	private Sel_Status mStatus;

	public Transform rootSprites;

	/// <summary>
	/// 购买面板图标。
	/// </summary>
	public UIBuyRefer buyRefer;

	public AudioClip audioPurchase;

	public AudioClip audioNoMoney;

	private int mCurIdx;

	// 出现的图标索引，用于确认滚动目的尺寸。
	private int mShowIdx;

	/// <summary>
	/// Count of real icons, taken before clones are added; pre, next and onTweenerFinish wrap
	/// against it.
	/// </summary>
	private int mNumber;

	private List<UISprite> mIcons;

	private TweenPosition mTweener;

	private PrefabRefer mSelPrefab;

	private void Awake()
	{
		mIcons = new List<UISprite>();
	}

	// Use this for initialization
	void Start ()
	{
		// 给默认配件设置已购标记
		buyDefaultParts();

		// 设置当前选中图标
		mShowIdx = mCurIdx;

		mTweener = rootSprites.GetComponent<TweenPosition>();
		// The tween's finish callback returns the status to Idle, which pre and next require
		// before they accept input.
		mTweener.onFinished = onTweenerFinish;

		loadIcons();

		// 调整滚动
		startTween(true);

		// 检查选中部件
		checkPart();

		if (null != buyRefer)
		{
			buyRefer.evtBuyClick += buyPart;
		}

		mStatus = Sel_Status.Idle;
	}

	private void OnDestroy()
	{
		if (null != buyRefer)
		{
			buyRefer.evtBuyClick -= buyPart;
		}
	}

	/// <summary>
	/// Sets the index.
	/// </summary>
	/// <param name="idx">Index.</param>
	public void setIndex(int idx)
	{
		mCurIdx = idx;
		mShowIdx = mCurIdx;

		// 调整滚动
		startTween(true);

		// 检查选中部件
		checkPart();
	}

	/// <summary>
	/// 切换到上一部件。
	/// </summary>
	private void pre()
	{
		bool owned = false;
		// 如果没显示图片或者正在翻动，则忽略
		if (mIcons.Count <= 1 || mStatus == Sel_Status.Moving)
		{
			return;
		}

		// 数字越大越靠前
		mCurIdx --;
		// 记录显示的图标索引
		mShowIdx = mCurIdx;
		// 越界则循环到末尾
		if (mCurIdx < 0)
		{
			// mShowIdx keeps -1 here so the tween scrolls onto the tail clone placed before the
			// first icon.
			mCurIdx = mNumber - 1;
		}

		// 开始滚动到预备位置
		startTween(false);

		owned = checkPart();
		setControl(owned);
		// 买车按钮指导切换
		carControl.setBuyGuide(owned);
	}

	/// <summary>
	/// 切换到下一部件。
	/// </summary>
	private void next()
	{
		bool owned = false;
		// 如果没显示图片或者正在翻动，则忽略
		if (mIcons.Count <= 1 || mStatus == Sel_Status.Moving)
		{
			return;
		}

		// 数字越小越靠后
		mCurIdx ++;
		// 记录显示的图标索引
		mShowIdx = mCurIdx;
		// 越界则循环到开头
		if (mCurIdx >= mNumber)
		{
			// Example with 5 icons and extraNumber 2: moving next from 4 leaves mShowIdx at 5 and
			// mCurIdx at 0, so the strip scrolls to (5 + 2) * cellHeight, where the clone of icon
			// 0 sits.
			mCurIdx = 0;
		}

		// 开始滚动到预备位置
		startTween(false);

		owned = checkPart();
		setControl(owned);
		// 买车按钮指导切换
		carControl.setBuyGuide(owned);
	}

	/// <summary>
	/// 检查部件是否属于未购买状态。
	/// </summary>
	/// <returns><c>true</c>, if part was checked, <c>false</c> otherwise.</returns>
	private bool checkPart()
	{
		int hasIt = 0;
		// Returns whether the current part counts as owned; pre and next pass this to setControl
		// and to the buy guide.
		switch (carType)
		{
		case PartType.Role:
		case PartType.Tex:
		case PartType.None:
			// 角色不需要特别处理
			// A texture or None selector has nothing to buy either.
			return true;
		case PartType.Wheel:
			// An ownership count above zero means owned; the prefab is cached for the price shown
			// below.
			hasIt = AchievementManager.Instance.AchParts.hasWheel(mCurIdx);
			mSelPrefab = KartFactory.Instance.prefabWheels[mCurIdx];
			break;
		case PartType.Kart:
			hasIt = AchievementManager.Instance.AchParts.hasKart(mCurIdx);
			mSelPrefab = KartFactory.Instance.prefabKarts[mCurIdx];
			break;
		case PartType.Glider:
			hasIt = AchievementManager.Instance.AchParts.hasGlider(mCurIdx);
			mSelPrefab = KartFactory.Instance.prefabGliders[mCurIdx];
			break;
		default:
			hasIt = 0;
			break;
		}

		if (hasIt > 0)
		{
			buyRefer.hide();
			return true;
		}
		else
		{
			// mSelPrefab is set for Wheel, Kart and Glider, the only types that reach this line.
			buyRefer.show(mSelPrefab.price);
			return false;
		}
	}

	private void buyPart()
	{
		PrefabRefer prefab = null;
		switch (carType)
		{
		case PartType.Wheel:
			prefab = KartFactory.Instance.prefabWheels[mCurIdx];
			break;
		case PartType.Kart:
			prefab = KartFactory.Instance.prefabKarts[mCurIdx];
			break;
		case PartType.Glider:
			prefab = KartFactory.Instance.prefabGliders[mCurIdx];
			break;
		default:
			break;
		}

		// Equal coins suffice: with 200 coins and a price of 200 the balance becomes 0 and the
		// part is bought.
		if (PlayerArchives.Instance.Coins >= prefab.price)
		{
			// 扣费啦
			PlayerArchives.Instance.Coins -= prefab.price;
			AudioManager.sInstance.PlayUISound(audioPurchase);
			doBuyPart();
		}
		else
		{
			AudioManager.sInstance.PlayUISound(audioNoMoney);
			carControl.setMoneyHint();
		}
	}

	/// <summary>
	/// 购买部件。
	/// </summary>
	private void doBuyPart()
	{
		// Records ownership for the current index before the part is applied and the buy panel is
		// hidden.
		switch (carType)
		{
		case PartType.Wheel:
			AchievementManager.Instance.doneWheel(mCurIdx);
			break;
		case PartType.Kart:
			AchievementManager.Instance.doneKart(mCurIdx);
			break;
		case PartType.Glider:
			AchievementManager.Instance.doneGlider(mCurIdx);
			break;
		default:
			break;
		}
		// 切换配件
		setControl(true);
		// 隐藏购买按钮
		buyRefer.hide();
		// 切换购买指引
		carControl.setBuyGuide(true);

		// 更新文本
		carControl.updateCoins();
	}

	private void startTween(bool immediately)
	{
		Vector3 sp = Vector3.zero;
		// Raises the strip so the icon at list position mShowIdx + extraNumber lands at Y 0. With
		// extraNumber 2 and cellHeight 50, mShowIdx 0 gives 100, which lines up the first real
		// icon placed at -100.
		sp.y = (mShowIdx + extraNumber) * cellHeight;
		if (immediately)
		{
			rootSprites.localPosition = sp;
			return;
		}
		// Animates from wherever the strip is now, and Moving blocks further input until
		// onTweenerFinish.
		mTweener.from = rootSprites.localPosition;
		mTweener.to = sp;
		mTweener.Reset();
		mTweener.Play(true);
		mStatus = Sel_Status.Moving;
	}

	/// <summary>
	/// 设置Car的配件，已购买过就开通，没购买过就不开通了。
	/// </summary>
	/// <param name="owned">Owned.</param>
	private void setControl(bool owned)
	{
		if (null == carControl)
		{
			return;
		}
		switch (carType)
		{
		case PartType.Wheel:
			carControl.setWheel(mCurIdx, owned);
			break;
		case PartType.Kart:
			carControl.setKart(mCurIdx, owned);
			break;
		// Roles take only the index, and Tex applies nothing.
		case PartType.Role:
			carControl.setRole(mCurIdx);
			break;
		case PartType.Glider:
			carControl.setGlider(mCurIdx, owned);
			break;
		case PartType.Tex:
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Loads the icons.
	/// </summary>
	private void loadIcons()
	{
		int i;
		List<UISprite> backUps = null;
		List<UISprite> headBackUps = null;
		UISprite sprite = null;
		Vector3 posit = Vector3.zero;

		if (null == rootSprites)
		{
			return;
		}

		foreach (Transform child in rootSprites)
		{
			sprite = child.GetComponent<UISprite>();
			if (null == sprite)
			{
				// 如果没有图标，则不处理
				continue;
			}
			// Only direct children with a UISprite become icons; clones are added after this loop,
			// so it never visits them.
			mIcons.Add(sprite);
		}

		// 名称排序
		mIcons.Sort(this.compareSprite);
		// 记录个数
		mNumber = mIcons.Count;

		// 设置前后延伸部分
		if (mNumber >= extraNumber)
		{
			// 向前延伸出来的图标
			backUps = new List<UISprite>();
			// 备份结束位置的图标
			for (i = mIcons.Count - extraNumber; i < mIcons.Count; i ++)
			{
				// Clones of the last extraNumber icons go before the first icon, and clones of the
				// first extraNumber go after the last. For example, 5 icons with extraNumber 2
				// give [3', 4', 0, 1, 2, 3, 4, 0', 1'].
				sprite = cloneSprite(mIcons[i]);
				backUps.Add(sprite);
			}
			// 向后延伸出来的图标
			headBackUps = new List<UISprite>();
			// 备份开头位置的图标
			for (i = 0; i < extraNumber; i ++)
			{
				sprite = cloneSprite(mIcons[i]);
				headBackUps.Add (sprite);
			}
			// 向前插入尾部图片
			mIcons.InsertRange(0, backUps);
			// 向尾追加前图片
			mIcons.AddRange(headBackUps);
		}

		// 设置位置和名称索引
		posit = Vector3.zero;
		// Renaming runs after padding, so names and positions follow the final list order, each
		// icon one cellHeight below the previous.
		for (i = 0; i < mIcons.Count; i ++) {
			// 设置名称
			mIcons[i].name = PreName + i;
			// 设置图标位置
			mIcons[i].transform.localPosition = posit;
			posit.y -= cellHeight;
		}
	}

	// 播放结束处理
	private void onTweenerFinish(UITweener tween)
	{
		// 由于实际使用时要显示的索引和真实的索引可能不一样，当图标区域到边界后发生串动。
		// 所以当播放动作结束后，在过界后强制切换新图标为显示图标，这样图标就不会“扭脖”了。
		if (mShowIdx < 0)
		{
			// An out-of-range mShowIdx means the scroll ended on a clone. Jumping without
			// animation to the matching real icon shows the same image and leaves room to scroll
			// on.
			mShowIdx = mNumber - 1;
			startTween(true);
		}
		else if (mShowIdx >= mNumber)
		{
			mShowIdx = 0;
			startTween(true);
		}
		mStatus = Sel_Status.Idle;
	}

	/// <summary>
	/// 克隆一个图标。
	/// </summary>
	/// <returns>The sprite.</returns>
	/// <param name="srcSprite">Source sprite.</param>
	private UISprite cloneSprite(UISprite srcSprite)
	{
		GameObject sprObj = null;
		UISprite sprite = null;
		sprObj = new GameObject(srcSprite.name);
		sprObj.layer = srcSprite.gameObject.layer;
		sprite = sprObj.AddComponent<UISprite>();
		sprite.atlas = srcSprite.atlas;
		sprite.spriteName = srcSprite.spriteName;
		sprite.color = srcSprite.color;

		// The clone shares the source's parent and transform values so it sits in the same strip;
		// loadIcons repositions it afterwards.
		sprite.transform.parent = srcSprite.transform.parent;
		sprite.transform.localPosition = srcSprite.transform.localPosition;
		sprite.transform.localScale = srcSprite.transform.localScale;

		return sprite;

	}

	/// <summary>
	/// 按名称比较图标。
	/// </summary>
	/// <returns>The sprite.</returns>
	/// <param name="one">One.</param>
	/// <param name="two">Two.</param>
	private int compareSprite(UISprite one, UISprite two)
	{
		return string.Compare(one.name, two.name);
	}

	/// <summary>
	/// 给默认配置设置购买标记。
	/// </summary>
	private void buyDefaultParts()
	{
		// 设置轮子购买标记
		AchievementManager.Instance.AchParts.doneWheel(0);
		// Indices 0 and 1 of each part type are marked bought on every Start, before checkPart
		// first runs.
		AchievementManager.Instance.AchParts.doneWheel(1);

		// 设置车身购买标记
		AchievementManager.Instance.AchParts.doneKart(0);
		AchievementManager.Instance.AchParts.doneKart(1);

		// 设置滑翔翼购买标记。
		AchievementManager.Instance.AchParts.doneGlider(0);
		AchievementManager.Instance.AchParts.doneGlider(1);
	}
}
