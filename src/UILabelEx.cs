/*
 * UILabel subclass with two optional behaviours. One shrinks the label's scale after each fill so
 * the text fits m_LimitArea. The other replaces the text through BombItLocalization when the label
 * is enabled in play mode with a new language, or when the localization id changes. The text
 * present at the first localized enable is kept as the id.
 */
using UnityEngine;

[AddComponentMenu("NGUI/UI/Label Ex")]
[ExecuteInEditMode]
public class UILabelEx : UILabel {
	[SerializeField] bool	m_Localized		= false;		//true 当Label需要多语言
	[SerializeField] bool	m_CheckLimitArea	= false;		//true 当Label需要检测区域
	[SerializeField] 
	Vector2 m_LimitArea			= Vector2.zero;					//需要范围
	[SerializeField] float	m_DefaultSize;					//头一次启动时的Size
	
	string mLocalizationId;	//多语言ID，比如300086，需要检测配置文件
	string mLanguage;		//多语言时的语言

	/// <summary>
	/// 继承自UILabel的方法，重载使能在超出范围后自动调整大小
	/// </summary>
	public override void OnFill (BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
	{
		base.OnFill(verts, uvs, cols);
		
		if (!m_CheckLimitArea)
		{
			return;
		}
		
		Vector2 localScale		= cachedTransform.localScale;
		
		// Rendered size is the relative size times the scale. ratio is the factor that would fit
		// the limit, with the smaller axis winning; for example, limit x 200 against width 400
		// gives 0.5.
		Vector2 newSize			= Vector2.Scale(relativeSize, localScale);
		float ratio				= 1f;
		// A zero component of m_LimitArea leaves that axis unchecked.
		if (m_LimitArea.x != 0f)
		{
			ratio = m_LimitArea.x / newSize.x;
		}
		if (m_LimitArea.y != 0f)
		{
			ratio = Mathf.Min(m_LimitArea.y / newSize.y, ratio);
		}
		
		if (ratio != 1f)
		{
			// When ratio is above 1, shorter text can grow back, but never beyond m_DefaultSize on
			// either axis.
			float newScaleX = Mathf.Clamp(localScale.x * ratio, 0f, m_DefaultSize);
			float newScaleY = Mathf.Clamp(localScale.y * ratio, 0f, m_DefaultSize);
			cachedTransform.localScale = new Vector3(newScaleX, newScaleY, 1f);
		}
	}
	
	/// <summary>
	/// 继承自UILabel的方法，重载使能在启动Label时进行多语言转换
	/// </summary>
	protected virtual void OnEnable ()
	{
		base.OnEnable();
		
		if (m_Localized && Application.isPlaying)
		{
			string language = BombItLocalization.L.Language;
			// Localizes only when the language differs from the one used at the last localized
			// enable.
			if (mLanguage != language)
			{
				if (mLocalizationId == null)
				{
					mLocalizationId = text;
				}
				Localize();
				mLanguage = language;
			}
		}
	}

	/// <summary>
	/// 继承自UILabel的方法，初始化(语言切换需要)
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
		// The off-on toggle makes Unity call OnDisable and then OnEnable from inside Awake.
		gameObject.SetActive(false);
		gameObject.SetActive(true);
	}

	/// <summary>
	/// 多语言设置
	/// </summary>
	private void Localize(){
		UILabel label		= GetComponent<UILabel>();
		if (null != label)
		{
			string input	= BombItLocalization.L.GetString(mLocalizationId);
			if (null == input)
			{
				// A missing string leaves the current text unchanged.
				Debug.LogWarning("Localize faild", this);
				return;
			}
			label.text	= input;
		}
		
	}
	
	/// <summary>
	/// 语言修改后调用此方法重新设置
	/// </summary>
	public void UpdateLanguage(){
		if (m_Localized)
		{
			Localize();
		}
	}
	
	public string LocalizationId{
		set {
			// Setting the same id does nothing. A new id localizes at once only when m_Localized
			// is on.
			if (mLocalizationId != value)
			{
				mLocalizationId = value;
				UpdateLanguage();
			}
		}
	}
}
