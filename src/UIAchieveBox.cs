/*
 * Represents one achievement icon. setAchieveMode loads its definition and colours it white when
 * earned and gray otherwise. The spinning background marks hover or selection. On hover it shows
 * the shared tooltip, and on click it passes the box to evtReceiver, which the owner must set.
 */
using UnityEngine;

public class UIAchieveBox : MonoBehaviour {
	public AchievementManager.Achieve_Modes achieveMode;
	
    public AchieveReceiver evtReceiver;
    public UISprite spriteBg;
    public UISprite spriteAchieve;
	public UISprite spriteSelector;
    public UIAchieveToolTip uiToolTip;

	private AchieveRef tRef;
	private UIAutoRotate mAnimRotate;
	// Use this for initialization
	void Start () {
		mAnimRotate = spriteBg.GetComponent<UIAutoRotate>();
		mAnimRotate.enabled = false;
	}
	
	public AchieveRef AchRef{
		 
        get {
            return tRef;
        }
    }
	
	public void StopAnim(){
		mAnimRotate.enabled = false;
	}
	
	public void setAchieveMode(AchievementManager.Achieve_Modes mode){
		tRef = AssetsHelper.Instance.AchieveDefs.getRef(mode);
		spriteAchieve.spriteName = tRef.spriteName;
        spriteAchieve.MakePixelPerfect();
		
		setHintColor();
	}
	
	/// <summary>
	/// Selecting enlarges the box to 1.2 times its size and keeps its background spinning;
	/// deselecting restores both.
	/// </summary>
	public void setClick(bool clicked){
		if(clicked){
			transform.localScale = Vector3.one * 1.2f;
		}else{
			transform.localScale = Vector3.one;
		}
		mAnimRotate.enabled = clicked;
	}
	
	private void setHintColor(){
        // A hasAchieve result above zero counts as earned.
        int idx = AchievementManager.Instance.hasAchieve(tRef.mode);
        if (idx > 0) {
            spriteBg.color = Color.white;
            spriteAchieve.color = Color.white;
        } else {
            spriteBg.color = Color.gray;
            spriteAchieve.color = Color.gray;
        }
    }

    private void OnHover(bool isOver) {
        mAnimRotate.enabled = isOver;
        uiToolTip.setAchieve(this, isOver);
    }

    private void OnClick() {
        evtReceiver(this);
    }

    public delegate void AchieveReceiver(UIAchieveBox box);
}
