/*
 * Draws one day cell: a number label plus at most one of three status sprites. Setting Status
 * stores the value and immediately redraws the sprites, while Day only writes the label.
 */
using UnityEngine;


public class UIDay : MonoBehaviour
{
    public UISprite sprAttend;
    public UISprite sprFuture;
    public UISprite sprUnattend;
    public UILabel lbDay;
    /// <summary>
    /// Sprites keep their scene state until Status is first assigned, because this default alone
    /// does not call refresh.
    /// </summary>
    private int mStatus = PlayerArchives.Mark_Future;
    public int Status
    {
        get
        {
            return mStatus;
        }
        set
        {
            mStatus = value;
            refresh();
        }
    }
    public int Day
    {
        set
        {
            lbDay.text = string.Empty + value;
        }
    }
    void refresh()
    {
        // All three are cleared first, so a status matching no case leaves every sprite hidden.
        sprAttend.enabled = false;
        sprFuture.enabled = false;
        sprUnattend.enabled = false;
        switch (mStatus)
        {
            case PlayerArchives.Mark_Attend:
                sprAttend.enabled = true;
                break;
            case PlayerArchives.Mark_Future:
                sprFuture.enabled = true;
                break;
            case PlayerArchives.Mark_Unattend:
                sprUnattend.enabled = true;
                break;
        }
    }
}
