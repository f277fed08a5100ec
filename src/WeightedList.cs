using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A list whose items are drawn at random, each with a chance proportional to its weight.
/// </summary>
public class WeightedList<T>
{
	private List<T> mItems = new List<T>();
	private List<float> mWeights = new List<float>();
	private float mTotalWeight = 0f;

	public void Add(T item, float weight)
	{
		mItems.Add(item);
		mWeights.Add(weight);
		mTotalWeight += weight;
	}

	/// <summary>
	/// An empty list gives the default value (null for the item and prefab tables).
	/// </summary>
	public T GetItem()
	{
		if (mItems.Count == 0)
		{
			return default(T);
		}
		float r = Random.Range(0f, mTotalWeight);
		for (int i = 0; i < mItems.Count; i++)
		{
			if (r < mWeights[i])
			{
				return mItems[i];
			}
			r -= mWeights[i];
		}
		return mItems[mItems.Count - 1];
	}
}
