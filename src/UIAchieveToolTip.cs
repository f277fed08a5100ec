/*
 * Tooltip for achievement boxes. While hovered, it shows the box's localized name and description,
 * is placed at the box's position and is then pushed back inside spriteArea.
 */
using UnityEngine;
using BombItLocalization;

public class UIAchieveToolTip : MonoBehaviour {
	public UISprite spriteArea;
	public UISprite spriteTipBg;
	public UILabel txtAchName;
	public UILabel txtAchInfo;
	private UIRoot mRoot;
	
	void Awake(){
        mRoot = NGUITools.FindInParents<UIRoot>(gameObject);
    }
	
	public void setAchieve(UIAchieveBox box, bool isOver){
	    Vector3 off = Vector3.zero;
        Vector3 bgPos = Vector3.zero;
        if (isOver) {
			gameObject.SetActive(true);
        } else {
			gameObject.SetActive(false);
        }

        txtAchName.text = L.GetString(box.AchRef.txtName);
        txtAchInfo.text = L.GetString(box.AchRef.txtInfo);

        bgPos = box.transform.localPosition;
        bgPos.z = -10;
		transform.localPosition = bgPos;
        off = calculateOff();
        transform.localPosition += off;
    }

    /// <summary>
    /// ConstrainRect returns the shift that moves the tip's world-space bounds inside the area's
    /// bounds. Dividing by the UIRoot scale converts that shift into local units; for example, 0.5
    /// world units at a root scale of 0.0025 become 200.
    /// </summary>
    private Vector3 calculateOff() {
        Vector3 off = Vector3.zero;
        Bounds boundArea = NGUIMath.CalculateAbsoluteWidgetBounds(spriteArea.cachedTransform);
        Bounds boundTip = NGUIMath.CalculateAbsoluteWidgetBounds(spriteTipBg.cachedTransform);

        Vector2 min = boundTip.min;
        Vector2 max = boundTip.max;
        Vector2 clampMin = boundArea.min;
        Vector2 clampMax = boundArea.max;
        off = NGUIMath.ConstrainRect(min, max, clampMin, clampMax);

        // Convert pixel to difference coordinate.
        off /= mRoot.transform.localScale.x;
        return off;
    }
}
