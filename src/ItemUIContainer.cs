/*
 * Drives an item slot. Pick shuffles the shared item list and starts LateUpdate, which moves to
 * the next sprite every 0.1 seconds until it has turned enough times and lands on the requested
 * item. It then shows the count and calls the callback. While an accelerate-tire collection runs,
 * most setters only record the count or color, and EndCollectAccelerateTire restores them. Start
 * disables the component, so cycling runs only after Pick.
 */
using UnityEngine;

public class ItemUIContainer : MonoBehaviour
{
	public UISprite m_Item;
	public UIFilledSprite m_Item_Fill;
	public UILabel m_Count;
	public UILabel m_txtKey;
	
	/// <summary>
	/// Static and shared by every slot; each Start overwrites it with that slot's label color.
	/// </summary>
	public static Color sDefaultLabelColor;
	
	const float kItemPicTurnInterval = 0.1f;
	const int	kMinPickCount = 5;
	/// <summary>
	/// Pick shuffles this array in place, so its order changes for every instance.
	/// </summary>
	public static string[] sItemNames = new string[] { "ItemAccelerateTire",
												  		"ItemInvincibilityStar",
												  		"ItemJackInTheBox",
												  		"ItemFistRocket",
												  		"ItemSmoke",
														"ItemLaserGun",
														"ItemBomb",
														"ItemMagicCarpet"
											  			};
	
	private float mLastPicTurnTime;
	private int	  mPickedCount;
	private string mItemName;
	private int mCount;
	private int mCurrentPickedId;
	private Animation mAnimation;
	private System.Action mCallback;
	private bool mCollecting;
	private Color mCountColor;
	[System.NonSerialized]
	public TimeModeTimeAnimation mCountAnimation;
	public static Color sCooldownLabelColor = new Color(1, 0, 0);

	void Start()
	{
		mAnimation = animation;
		sDefaultLabelColor = m_Count.color;
		mCountColor = sDefaultLabelColor;
		mCollecting = false;
		mCountAnimation = m_Count.GetComponent<TimeModeTimeAnimation>();
		this.enabled = false;
	}
	
	// 进行随机选取展示
	public void Pick(string itemName, int count, System.Action callback)
	{
		// During a collection the cycle is skipped and the item is recorded at once.
		if(mCollecting)
		{
			PickImmediately(itemName, count, callback);
			return;
		}

		mItemName = itemName;	
		mCount = count;
		mCallback = callback;
		
		m_Item.gameObject.SetActive(true);
		m_Count.gameObject.SetActive(false);
		
		mPickedCount = 0;
		mLastPicTurnTime = Time.time;
		mCurrentPickedId = 0;		
		DoRandomSort();
		
		m_Item.spriteName = sItemNames[mCurrentPickedId];
		m_Item.MakePixelPerfect();

		enabled = true;

		AudioManager.sInstance.PlayUISound(AudioManager.sInstance.mAudioReference.sfx15_random_item);
	}
	
	// 直接展示指定的
	public void PickImmediately(string itemName, int count, System.Action callback)
	{
		m_Item.spriteName = itemName;
		m_Item.MakePixelPerfect();
		mCount = count;
		
		// While collecting, only the sprite and count change; the callback still runs.
		if(!mCollecting)
		{
			m_Item.gameObject.SetActive(true);		
			m_Count.gameObject.SetActive(true);			
			m_Count.text = count.ToString();
		}
		
		
		if(callback != null)
		{
			callback();
		}
	}
	
	public void Consume(int count)
	{
		if(!mCollecting)
		{
			if(count <= 0)
			{
				m_Item.gameObject.SetActive(false);
				m_Count.gameObject.SetActive(false);
			}
			else
			{
				mAnimation.CrossFade("ItemUIUse");
				m_Count.text = count.ToString();
			}
		}

		// Always recorded so that EndCollectAccelerateTire can show the latest count.
		mCount = count;
	}

	public void Consume()
	{
		if(!mCollecting)
			mAnimation.Play("ItemUIUse");
	}
	
	public void UpdateCooldown(float seconds)
	{
		if(!mCollecting)
			m_Count.text = ((int)seconds).ToString() + "\"";
	}
	
	public void SetCountColor(Color color)
	{
		if(!mCollecting)
			m_Count.color = color;
		mCountColor = color;
	}
	
	public void BeginCollectAccelerateTire(float percent)
	{
		mCollecting = true;
		
		m_Item.gameObject.SetActive(false);		
		m_Count.gameObject.SetActive(true);
		
		m_Count.color = sDefaultLabelColor;
		// Truncates, so 0.456 shows as 45%.
		m_Count.text = ((int)(percent * 100)).ToString() + "%";
		m_Item_Fill.gameObject.SetActive(true);
		m_Item_Fill.fillAmount = percent;
	}

	public void UpdateCollectAccelerateTire(float percent)
	{
		m_Item_Fill.fillAmount = percent;
		m_Count.text = ((int)(percent * 100)).ToString() + "%";
	}
	
	public void EndCollectAccelerateTire()
	{
		mCollecting = false;
		m_Item_Fill.gameObject.SetActive(false);		

		// With no items left the slot stays empty; Begin already hid the item sprite.
		if(mCount <= 0)
		{
			m_Count.gameObject.SetActive(false);
		}
		else
		{
			m_Item.gameObject.SetActive(true);

			mCountAnimation.Stop();
			m_Count.color = mCountColor;
			m_Count.text = mCount.ToString();
		}
	}
	
	public bool isCollecting
	{
		get { return mCollecting; }
	}

	public void setKeyHint(string key)
	{
		m_txtKey.text = key;
	}

	void LateUpdate()
	{
		float curTime = Time.time;
		if(curTime - mLastPicTurnTime > kItemPicTurnInterval)
		{
			mLastPicTurnTime = curTime;
			mPickedCount ++;
			mCurrentPickedId ++;
			if(mCurrentPickedId == sItemNames.Length)
			{
				mCurrentPickedId = 0;
			}
			
			m_Item.spriteName = sItemNames[mCurrentPickedId];
			m_Item.MakePixelPerfect();
			
			// The requested name must be in sItemNames for the cycle to end. With 8 names, turns 5
			// through 12 reach every index, so it stops on one of those turns.
			if(mPickedCount >= kMinPickCount && sItemNames[mCurrentPickedId] == mItemName)
			{
				enabled = false;
				m_Count.gameObject.SetActive(true);
				m_Count.text = mCount.ToString();
				if(mCallback != null)
				{
					mCallback();
				}
			}
		}
	}
	
	
	private static void DoRandomSort()
	{
		System.Array.Sort<string>(sItemNames, RandomComparer);
	}
	
	/// <summary>
	/// Returns -1 or 1 at random, so Array.Sort leaves the names in a random order.
	/// </summary>
	private static int RandomComparer(string s1, string s2)
	{
		return Random.value < 0.5f ? -1 : 1;
	}
}
