/*
 * One option in the language picker: it shows its flag sprite and name, opens or closes the picker
 * on hover, and passes its flag and fonts on click.
 */
using UnityEngine;

public class UIFlagRef : MonoBehaviour
{
    public UIFlagSelector.E_Flag flag;

    public UISprite spriteFlag;
    public UILabel labelFlag;
    public UIFlagSelector flagSelector;
    public UIFont fontSmall;
    public UIFont fontLarge;

    // Use this for initialization
    void Start()
    {
        // The sprite name must match the flag_ prefix plus the enum name.
        spriteFlag.spriteName = "flag_" + flag.ToString();
        labelFlag.text = flag.ToString();
    }

    void OnHover(bool isOver)
    {
        flagSelector.ShowFlags(isOver);
    }

    void OnClick()
    {
        // 修正语言
        flagSelector.OnFlagChanged(flag, fontSmall, fontLarge);
    }
}
