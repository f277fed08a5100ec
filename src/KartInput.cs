/*
 * Turns the configured keys into KartControl calls, checked each LateUpdate while the game is
 * unpaused. mKeyState remembers which keys were held in the last frame, so a call is made only
 * when a key's state changes. mHorizontalAxis and mVerticalAxis remember which of two opposing
 * keys are held, so releasing one hands control back to the other. Start falls back to the default
 * player config and shows the use-item key on the item slot.
 */
using UnityEngine;

public class KartInput : KartScreenReference
{
	[System.NonSerialized]
	public InputConfig.PersonalInputConfig mInputConfig;
	
	KartControl mKartControl;
	KartEffect mKartEffect;
	
	int mHorizontalAxis;
	int mVerticalAxis;
	
	/// <summary>
	/// One bit per key, recording whether it was held in the previous frame.
	/// </summary>
	int mKeyState = 0;
	const int kKeyStateMaskLeft = 0x1;
	const int kKeyStateMaskRight = 0x2;
	const int kKeyStateMaskBack = 0x4;
	const int kKeyStateMaskForward = 0x8;
	const int kKeyStateMaskDrift = 0x10;
	const int kKeyStateMaskBrake = 0x20;

	//	无法在Awake中调用,因为mItemSlot会重置
	public void setItemUKey()
	{
		mItemSlot.setKeyHint(InputConfig.sKeyName[(int)mInputConfig.mUseProp]);
	}
	
	// Use this for initialization
	void Start ()
	{
		mKartControl = GetComponent<KartControl>();
		mKartEffect = GetComponent<KartEffect>();

		if (mInputConfig == null)
		{
			mInputConfig = InputConfig.sDefPlayerInputConfig;
		}

		setItemUKey();
	}

	void LateUpdate()
	{
		if (KartGameManager.sGamePause)
		{
			return ;
		}

		//	OnDown  检察左转按键是否按下
		bool isPressed = ((mKeyState & kKeyStateMaskLeft) == kKeyStateMaskLeft);
		bool isDown = Input.GetKey(mInputConfig.mSteerLeft);
		if (isDown != isPressed)
		{
			if (isDown)
			{
				//	按下前及后的两两对比。
				mHorizontalAxis |= kKeyStateMaskRight;
				mKeyState |= kKeyStateMaskLeft;
				mKartControl.TurnLeft();
			}
			else
			{
				//	抬起前及抬起后的两两对比
				mHorizontalAxis &= kKeyStateMaskLeft;
				mKeyState &= ~kKeyStateMaskLeft;
				
				// Example: hold left (2), then add right (3, TurnRight), then release left. 3 & 1
				// gives 1, so the kart turns right again. Releasing both gives 0 and calls
				// StopTurn.
				if (mHorizontalAxis == 0)
				{
					mKartControl.StopTurn();
				}
				else if (mHorizontalAxis == kKeyStateMaskLeft)
				{
					mKartControl.TurnRight();
				}
			}
		}
		
		//	右转
		isPressed = ((mKeyState & kKeyStateMaskRight) == kKeyStateMaskRight);
		isDown = Input.GetKey(mInputConfig.mSteerRight);
		if (isDown != isPressed)
		{
			if (isDown)
			{
				mHorizontalAxis |= kKeyStateMaskLeft;
				mKeyState |= kKeyStateMaskRight;
				mKartControl.TurnRight();
			}
			else
			{
				mHorizontalAxis &= kKeyStateMaskRight;
				mKeyState &= ~kKeyStateMaskRight;
				
				if (mHorizontalAxis == 0)
				{
					mKartControl.StopTurn();
				}
				else if (mHorizontalAxis == kKeyStateMaskRight)
				{
					mKartControl.TurnLeft();
				}
			}
		}
		
		//	向前
		isPressed = ((mKeyState & kKeyStateMaskForward) == kKeyStateMaskForward);
		isDown = Input.GetKey(mInputConfig.mMotorForward);
		if (isDown != isPressed)
		{
			if (isDown)
			{
				// Forward and back use mVerticalAxis the same way: forward sets 0x2 and back sets
				// 0x1.
				mVerticalAxis |= kKeyStateMaskRight;
				mKeyState |= kKeyStateMaskForward;
				mKartControl.GoForward();
			}
			else
			{
				mVerticalAxis &= kKeyStateMaskLeft;
				mKeyState &= ~kKeyStateMaskForward;
				
				if (mVerticalAxis == 0)
				{
					mKartControl.StopGo();
				}
				else if (mVerticalAxis == kKeyStateMaskLeft)
				{
					mKartControl.GoBackward();
				}
			}
		}
		
		//	向后
		isPressed = ((mKeyState & kKeyStateMaskBack) == kKeyStateMaskBack);
		isDown = Input.GetKey(mInputConfig.mMotorBackward);
		if (isDown != isPressed)
		{
			if (isDown)
			{
				mVerticalAxis |= kKeyStateMaskLeft;
				mKeyState |= kKeyStateMaskBack;
				mKartControl.GoBackward();
			}
			else
			{
				mVerticalAxis &= kKeyStateMaskRight;
				mKeyState &= ~kKeyStateMaskBack;
				
				if (mVerticalAxis == 0)
				{
					mKartControl.StopGo();
				}
				else if (mVerticalAxis == kKeyStateMaskRight)
				{
					mKartControl.GoForward();
				}
			}
		}
		
		//	漂移
		isPressed = ((mKeyState & kKeyStateMaskDrift) == kKeyStateMaskDrift);
		isDown = Input.GetKey(mInputConfig.mDrift);
		if (isDown != isPressed)
		{
			if (isDown)
			{
				mKeyState |= kKeyStateMaskDrift;
				mKartControl.BeginDrift();
			}
			else
			{
				mKeyState &= ~kKeyStateMaskDrift;
				mKartControl.StopDrift();
			}
		}
		
		// GetKeyDown fires once per press, so holding the key uses at most one item.
		if (Input.GetKeyDown(mInputConfig.mUseProp) && !mKartControl.isFreezing)
		{
			mKartEffect.UseItem();
		}
	}
}
