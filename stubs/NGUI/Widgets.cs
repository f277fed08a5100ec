// Replacement for the NGUI 2.x widget library (global namespace): widgets keep their state (text, sprite, color,
// alpha, depth, enabled); nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }
	public Color color = Color.white;
	public int depth;
	public Pivot pivot = Pivot.Center;
	public float brightness;
	public float grayScale;
	public float alpha { get { return color.a; } set { color.a = value; } }
	public Transform cachedTransform { get { return transform; } }
	protected virtual void Awake() { }
	protected virtual void OnEnable() { }
	public virtual void OnFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols) { }
	public virtual void MakePixelPerfect() { }
}

public class UIAtlas : MonoBehaviour
{
	public List<string> spriteNames = new List<string>();
}

public class UIFont : MonoBehaviour
{
	public UIFont replacement;
}

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName;
}

public class UIFilledSprite : UISprite
{
	public float fillAmount = 1f;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UILabel : UIWidget
{
	public UIFont font;
	public string text = "";
	/// <summary>
	/// Width is the text's character count and height is 1 in this stub; NGUI measures the printed
	/// text with the font.
	/// </summary>
	public Vector2 relativeSize { get { return new Vector2(text.Length, 1f); } }
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
	public int depth;
}

public class UIRoot : MonoBehaviour
{
}

public class UIDraggablePanel : MonoBehaviour
{
	/// <summary>
	/// Does nothing here; NGUI repositions and resizes the panel's scroll bars.
	/// </summary>
	public void UpdateScrollbars(bool recalculateBounds) { }
}

public class UIButton : MonoBehaviour
{
	/// <summary>
	/// Uses this component's own enabled flag; NGUI's isEnabled uses the collider's enabled state
	/// and updates the button color.
	/// </summary>
	public bool isEnabled { get { return enabled; } set { enabled = value; } }
}

// How a scene wires a click to a handler: OnClick sends functionName to target (or to this object).
public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;
	public bool includeChildren;

	void OnClick()
	{
		if (!enabled || string.IsNullOrEmpty(functionName)) return;
		GameObject t = target != null ? target : gameObject;
		if (includeChildren) t.BroadcastMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
		else t.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

public class UICheckbox : MonoBehaviour
{
	public delegate void OnStateChange(bool state);
	public static UICheckbox current;
	public UISprite checkSprite;
	public bool startsChecked = true;
	public Transform radioButtonRoot;
	public bool optionCanBeNone;
	public GameObject eventReceiver;
	public string functionName = "OnActivate";
	public OnStateChange onStateChange;
	bool mChecked = true;
	bool mStarted;

	public bool isChecked { get { return mChecked; } set { Set(value); } }

	void Start()
	{
		mStarted = true;
		// A box that starts unchecked in a radio group starts so, without the group's rule.
		mChecked = false;
		if (startsChecked) Set(true); else Notify();
	}
	void OnClick() { if (enabled) isChecked = !isChecked; }

	void Set(bool state)
	{
		if (!mStarted) { startsChecked = state; mChecked = state; return; }
		if (radioButtonRoot != null && !state && !optionCanBeNone) return;
		if (mChecked == state) return;
		if (radioButtonRoot != null && state)
			foreach (UICheckbox cb in radioButtonRoot.GetComponentsInChildren<UICheckbox>(true))
				if (cb != this && cb.mChecked) { cb.mChecked = false; cb.Notify(); }
		mChecked = state;
		Notify();
	}
	void Notify()
	{
		if (checkSprite != null) checkSprite.alpha = mChecked ? 1f : 0f;
		current = this;
		if (onStateChange != null) onStateChange(mChecked);
		if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
			eventReceiver.SendMessage(functionName, mChecked, SendMessageOptions.DontRequireReceiver);
		current = null;
	}
}

public class UISpriteAnimation : MonoBehaviour
{
	public int framesPerSecond = 30;
	public string namePrefix = "";
	public bool loop = true;
	bool mActive = true;
	float mDelta;
	int mIndex;
	UISprite mSprite;
	List<string> mNames = new List<string>();

	public bool isPlaying { get { return mActive; } }
	public void Reset() { mActive = true; mIndex = 0; }
	public void RebuildSpriteList()
	{
		mSprite = GetComponent<UISprite>();
		mNames.Clear();
		if (mSprite != null && mSprite.atlas != null)
			foreach (string n in mSprite.atlas.spriteNames) if (n.StartsWith(namePrefix)) mNames.Add(n);
		mNames.Sort();
	}
	void Start() { RebuildSpriteList(); }
	void Update()
	{
		if (!mActive || mNames.Count < 2 || framesPerSecond <= 0) return;
		mDelta += Time.deltaTime;
		float rate = 1f / framesPerSecond;
		while (mDelta >= rate)
		{
			mDelta -= rate;
			if (++mIndex >= mNames.Count) { mIndex = 0; mActive = loop; }
			if (mActive) mSprite.spriteName = mNames[mIndex];
		}
	}
}

public class BetterList<T> : List<T>
{
	public int size { get { return Count; } }
	/// <summary>
	/// Each read gives a new array of exactly size items, so writing to it changes nothing in the
	/// list; NGUI's buffer is the backing array, which can be longer than size.
	/// </summary>
	public T[] buffer { get { return ToArray(); } }
}

public static class NGUITools
{
	public static bool GetActive(GameObject go) { return go != null && go.activeInHierarchy; }
	public static void SetActive(GameObject go, bool state) { if (go != null) go.SetActive(state); }
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		for (Transform t = go != null ? go.transform : null; t != null; t = t.parent)
		{
			T c = t.GetComponent<T>();
			if (c != null) return c;
		}
		return null;
	}
}

public static class NGUIMath
{
	// The offset that moves the rectangle min..max inside areaMin..areaMax (zero when it fits).
	public static Vector2 ConstrainRect(Vector2 min, Vector2 max, Vector2 areaMin, Vector2 areaMax)
	{
		Vector2 offset = Vector2.zero;
		for (int i = 0; i < 2; i++)
		{
			if (max[i] - min[i] > areaMax[i] - areaMin[i]) offset[i] = areaMin[i] - min[i];
			else if (min[i] < areaMin[i]) offset[i] = areaMin[i] - min[i];
			else if (max[i] > areaMax[i]) offset[i] = areaMax[i] - max[i];
		}
		return offset;
	}
	public static Bounds CalculateAbsoluteWidgetBounds(Transform t)
	{
		// Only the widgets' positions, and t's own, are enclosed, so widget sizes add nothing;
		// NGUI encloses each widget's corners.
		Bounds b = new Bounds(t.position, Vector3.zero);
		foreach (UIWidget w in t.GetComponentsInChildren<UIWidget>()) b.Encapsulate(w.transform.position);
		return b;
	}
}
