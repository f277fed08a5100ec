/*
 * Plays a short colour-and-scale pulse on a UILabel. PlayIncreaseEffect and PlayDecreaseEffect set
 * a target colour and a scale of m_Size times the default. Update then lerps toward these along
 * m_AnimationCurve for m_Duration seconds, and Stop restores the defaults. mTime doubles as the
 * busy flag: a negative value means idle and the component stays disabled, so a play request made
 * during an effect is ignored.
 */
using UnityEngine;

public class TimeModeTimeAnimation : MonoBehaviour
{
    public AnimationCurve m_AnimationCurve;
	public Color m_IncreaseColor;
	public Color m_DecreaseColor;
	public float m_Duration;
	public float m_Size;
	
    private UILabel mLabel;
    private Transform mLabelTransform;
    private Color mDefaultColor;
    private Vector3 mDefaultSize;
    private float mTime;
    private Color mTargetColor;
    private Vector3 mTargetSize;
	
	void Start ()
	{
		mLabel = GetComponent<UILabel>();
		mLabelTransform = mLabel.transform;
		mDefaultColor = mLabel.color;
		mDefaultSize = mLabelTransform.localScale;
		
		// Marks the label idle so the decrease effect below is accepted and plays once at load.
		mTime = -1f;
		enabled = false;
		PlayDecreaseEffect();
	}
	
	void Update ()
	{
		mTime += Time.deltaTime;
		
		if (mTime >= m_Duration)
		{
			Stop();
			return;
		}
		
		// Clamping keeps curves that overshoot from pushing past either end. For example, mTime
		// 0.25 with m_Duration 0.5 samples the curve at 0.5.
		float value = Mathf.Clamp01(m_AnimationCurve.Evaluate(mTime/m_Duration));
		mLabel.color = Color.Lerp(mDefaultColor, mTargetColor, value);
		mLabelTransform.localScale = Vector3.Lerp(mDefaultSize, mTargetSize, value);
	}
	
	public void PlayIncreaseEffect ()
	{
		if (mTime >= 0f)
		{
			return;
		}
		
		mTargetColor = m_IncreaseColor;
		mTargetSize = mDefaultSize * m_Size;
		// Depth scale is forced to 1 whatever the default z scale was.
		mTargetSize.z = 1f;
		
		mTime = 0f;
		enabled = true;
	}
	
	public void PlayDecreaseEffect ()
	{
		if (mTime >= 0f)
		{
			return;
		}
		
		mTargetColor = m_DecreaseColor;
		mTargetSize = mDefaultSize * m_Size;
		mTargetSize.z = 1f;
		
		mTime = 0f;
		enabled = true;
	}
	
	public void SetDefaultColor (Color color)
	{
		// Update lerps from this colour, so during an effect the change shows on the next frame;
		// while idle Update is off, so the label takes it at once.
		mDefaultColor = color;
		if (mTime < 0f)
		{
			mLabel.color = color;
		}
	}
	
	public void Stop ()
	{
		mLabel.color = mDefaultColor;
		mLabelTransform.localScale = mDefaultSize;
		enabled = false;
		mTime = -1f;
	}
}
