/*
 * Base for UI panels that keeps an ordered list of OnChanged callbacks; subclasses call notify to
 * invoke them in list order with themselves, and flush is an empty hook for overrides.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIBase : MonoBehaviour
{
	public delegate void OnChanged (UIBase ui);

	private List<OnChanged> mListeners;
	public UIDefs.UI_Type type;

	virtual public void flush()
	{

	}

	protected void Awake()
	{
		if(mListeners == null)	{
			mListeners = new List<OnChanged>();
		}
	}

	/// <summary>
	/// Never adds a duplicate; isTop moves an existing listener to the front, and the result is
	/// false only when the listener already exists and isTop is false.
	/// </summary>
	public bool addListener(OnChanged listener, bool isTop = false)
	{
		int index = mListeners.IndexOf(listener);
		if(index == -1)
		{
			if(isTop)
			{
				mListeners.Insert(0, listener);
			}
			else
			{
				mListeners.Add(listener);
			}
			return true;
		}

		if(isTop)
		{
			mListeners.Remove(listener);
			mListeners.Insert(0, listener);
			return true;
		}

		return false;
	}

	public bool removeListener(OnChanged listener)
	{
		return mListeners.Remove(listener);
	}

	protected void notify()
	{
		foreach (OnChanged listener in mListeners)
		{
			listener(this);
		}
	}
}
