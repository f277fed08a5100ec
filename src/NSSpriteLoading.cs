/*
 * Animates a loading indicator made of the child UISprites. At Start it collects them and sorts
 * them by sortType. Then, every tweenTime seconds, it advances an index and shows every sprite up
 * to that index while hiding the rest. After the last sprite the index wraps to 0, so only the
 * first sprite stays visible and the row fills up again.
 */
using UnityEngine;
using System.Collections.Generic;

public class NSSpriteLoading : MonoBehaviour {
	public enum Sort_Type
	{
		Name,
		PosX,
		PosY
	}
	
	public float			tweenTime = 0.1f;
	public Sort_Type		sortType	= Sort_Type.Name;

	//--------
	private float			mEstimateTime;			// 切换时间控制
	private int				mCurIdx;				// 当前显示Sprite的索引
	private List<UISprite>	mSprites;				// 存放Sprite的列表
	
	// Use this for initialization
	void Start () {
		mCurIdx	= 0;
		loadSprites();
		setSpritesActive();
	}
	
	// Update is called once per frame
	void Update () {
		mEstimateTime	+= Time.deltaTime;
		if (mEstimateTime >= tweenTime){
			// Subtracting instead of zeroing keeps the leftover time. For example, with tweenTime
			// 0.1 and 0.13 accumulated, 0.03 carries over toward the next step.
			mEstimateTime	-= tweenTime;
			
			++mCurIdx;
			if (mCurIdx >= mSprites.Count){
				mCurIdx	= 0;
			}
			setSpritesActive();
		}
	}
	
	void setSpritesActive(){
		for(int i=0; i<mSprites.Count; ++i){
			// Shows sprites cumulatively: with mCurIdx 2, sprites 0, 1 and 2 are active.
			if (i <= mCurIdx){
				mSprites[i].gameObject.SetActive(true);
			}
			else{
				mSprites[i].gameObject.SetActive(false);
			}
		}
	}
	
	private void loadSprites(){
		UISprite	ite	= null;
		if (mSprites == null){
			mSprites	= new List<UISprite>();
		}
		else
		{
			mSprites.Clear();
		}
		
		foreach(Transform child in transform){
			ite	= child.GetComponent<UISprite>();
			if (null == ite)
				continue;
			mSprites.Add(ite);
		}
		
		// Lists of two or fewer sprites keep their child order.
		if (mSprites.Count > 2)
			mSprites.Sort(compareSprite);
	}
	
	/// <summary>
	/// Ascending order by GameObject name, world x or world y. An unknown sortType treats every
	/// pair as equal.
	/// </summary>
	private int compareSprite(UISprite one, UISprite two){
		if (sortType == Sort_Type.Name){
			return string.Compare(one.name, two.name);
		}
		else if(sortType == Sort_Type.PosX){
			if (one.cachedTransform.position.x < two.cachedTransform.position.x){
				return -1;
			}
			else{
				return one.cachedTransform.position.x == two.cachedTransform.position.x ? 0 : 1;
			}
		}
		else if(sortType == Sort_Type.PosY){
			return one.cachedTransform.position.y.CompareTo(two.cachedTransform.position.y);
		}
		return 0;
	}
}
