/*
 * Multi-state switch that shows only the sprite of selectedSprites at the selected index. Each
 * click advances the index, wrapping at the end, and then calls onStateChanged. setSelected
 * changes the shown sprite without raising the callback. Hover can tween the scale and colour of a
 * target, which defaults to this object.
 */
using UnityEngine;
using System;

public class UISwitchEx : MonoBehaviour {

	// Index 0 is on (not muted); above 0 is off.
	public enum Switch_State { On = 0, Off = 1 }

	public Action<UISwitchEx>	onStateChanged;
	public UISprite[]		selectedSprites;
	
	public float duration = 0.2f;
	
	public bool useScale = true;
	public GameObject tweenScaleTarget;
	public Vector3 scaleFrom = Vector3.one;
	public Vector3 scaleTo = new Vector3(1.05f, 1.05f, 1f);
	private Vector3 mScale = Vector3.one;
	
	public bool useColor = false;
	public GameObject tweenColorTarget;
	public Color colorFrom = Color.white;
	public Color colorTo = Color.green;
	
	//----------
	private int				mSelIndex;
	
	private Transform		cachedTransform;
	
	public int SelectedIndex {
		get { return mSelIndex; }
	}
	
	public void setSelected(int index){
		if (index == mSelIndex){
			return;
		}
		// An index outside 0..Length-1 leaves every sprite hidden.
		mSelIndex = index;
		setShowSprite();
	}
	
	void Awake(){
		cachedTransform	= transform;
		init();
	}

	private void OnClick()
	{
		++mSelIndex;
		// Wraps past the last sprite; for example, with two sprites, index 1 goes back to 0.
		if (mSelIndex >= selectedSprites.Length)
		{
			mSelIndex = 0;
		}
		Set();
	}
	
	void Set()
	{
		setShowSprite();
		if (null != onStateChanged)
		{
			onStateChanged(this);
		}
	}
	
	/// <summary>
	/// Unlike UICheckboxEx, hover effects play whatever the current state.
	/// </summary>
	protected virtual void OnHover (bool isOver)
	{
		if (useScale)
		{
			TweenScale ts = TweenScale.Begin(tweenScaleTarget, duration, isOver ? Vector3.Scale(mScale, scaleTo) : mScale);
			ts.method = UITweener.Method.EaseInOut;
		}
		
		if (useColor)
		{
			TweenColor tc = TweenColor.Begin(tweenColorTarget, duration, isOver ? colorTo : colorFrom);
			tc.method = UITweener.Method.EaseInOut;
		}
	}
	
	private void init(){
		if (useScale)
		{
			if (null == tweenScaleTarget)
			{
				tweenScaleTarget = gameObject;
			}
			// Base scale captured in Awake, which both hover tween targets use.
			mScale	= tweenScaleTarget.transform.localScale;
		}
		if (useColor && null == tweenColorTarget)
		{
			tweenColorTarget = gameObject;
		}
		
		// The fallback collects every sprite on this object and its children, including inactive
		// ones, so the order follows the hierarchy.
		if (null == selectedSprites || selectedSprites.Length == 0){
			// Sprites left unassigned (null, or an empty array as the scene saves it): the fallback
			// collects every sprite on this object and its children, inactive ones included.
			selectedSprites	= GetComponentsInChildren<UISprite>(true);
		}
		
		// Shows the sprite at the current index, 0 unless set earlier, as soon as Awake runs.
		setShowSprite();
	}
	
	private void setShowSprite(){
		for(int i=0; i<selectedSprites.Length; ++i){
			if (i == mSelIndex){
				selectedSprites[i].gameObject.SetActive(true);
			}
			else{
				selectedSprites[i].gameObject.SetActive(false);
			}
		}
	}
}
