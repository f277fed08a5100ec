/*
 * Checkbox that toggles on click and shows either the background sprite or the check sprite,
 * optionally enlarging its own transform while checked. When radioButtonRoot is set it acts as a
 * radio button: it can only be turned on, and turning it on clears every other UICheckboxEx under
 * that root. Unchecked boxes also tween scale and colour on hover. onStateChanged fires on every
 * Set, including cleared radio siblings.
 */
using UnityEngine;
using System;

public class UICheckboxEx : MonoBehaviour {
	
	private enum Ck_Status
	{
		Normal,
		Checked
	};

	public Action<UICheckboxEx>	onStateChanged;

	public Transform		radioButtonRoot;
	public UISprite			backgroundSprite;
	public UISprite			checkSprite;
	public bool				startsChecked = true;
	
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
	private bool			mChecked;
	private Ck_Status		mStatus;
	private UICheckboxEx[]	radioCks;
	
	private Transform		cachedTransform;
	
	void Awake(){
		cachedTransform	= transform;
		init();
	}
	void Start(){
		// Applies the inspector start state, which also raises onStateChanged.
		IsChecked	= startsChecked;
	}
	void Update(){
	}
	private void OnClick()
	{
		IsChecked	= !mChecked;
	}
	
	public bool IsChecked {
		get { return mChecked; }
		set {
			// For radio members, false is discarded, so clicking a checked member leaves it
			// checked. Members are cleared only by a sibling calling Set directly.
			if (radioButtonRoot == null || value){
				Set(value);
			}
		}
	}
	
	void Set(bool isCk)
	{
		// A radio member still inactive since load has not run Awake yet.
		if (null == cachedTransform)
		{
			Awake();
		}
		mChecked	= isCk;
		if (useScale)
		{
			if (mChecked){
				// Checked scale is the stored base scale times scaleTo; for example, base 1 with
				// scaleTo 1.05 gives 1.05.
				cachedTransform.localScale	= Vector3.Scale(mScale, scaleTo);
			}
			else{
				cachedTransform.localScale	= mScale;
			}
		}
		
		backgroundSprite.gameObject.SetActive(!mChecked);
		checkSprite.gameObject.SetActive(mChecked);
		
		if (mChecked && radioCks != null)
		{
			foreach(UICheckboxEx one in radioCks){
				if (one != this){
					// Calls Set directly because IsChecked would discard false for a radio member.
					one.Set(false);
				}
			}
		}
		
		if (null != onStateChanged)
		{
			onStateChanged(this);
		}
	}
	
	
	protected virtual void OnHover (bool isOver)
	{
		// Hover tweens are skipped while checked, leaving the checked scale in place.
		if (mChecked){
			return;
		}
		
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
		if (null != radioButtonRoot){
			// Includes inactive members; collected in Awake.
			radioCks	= radioButtonRoot.GetComponentsInChildren<UICheckboxEx>(true);
		}
		
		if (useScale)
		{
			if (null == tweenScaleTarget)
			{
				tweenScaleTarget = gameObject;
			}
			// The base scale is captured once, before any hover or check scaling changes it.
			mScale	= tweenScaleTarget.transform.localScale;
		}
		if (useColor && null == tweenColorTarget)
		{
			tweenColorTarget = gameObject;
		}
	}
}
