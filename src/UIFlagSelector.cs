/*
 * Language picker that shows the current flag and opens the option list on hover. When hover ends,
 * it closes the list only after Delay_Frame frames, and a new show during that wait cancels the
 * close. Options call OnFlagChanged, which updates the sprite, closes the list at once, swaps the
 * shared font replacements and sets the localization language from getLanguageId.
 */
using UnityEngine;

public class UIFlagSelector : MonoBehaviour
{
    public enum E_Flag
    {
        US,
        ES,
        BR,
        FR,
        PL,
        DE,
        IT,
        ID,
        NL,
        RU,
        UK,
        SE,
        IN,
        PT,
        MX,
        ARG,
        CL,
        CO,
        VE,
        UA,
        TR,
        PE,
        CN
    }
    private enum E_Status
    {
        Hide,
        Show,
        Changing
    }

    public const string FlagPreName = "flag_";
    /// <summary>
    /// Frames Update waits before hiding the list.
    /// </summary>
    private const int Delay_Frame = 2;

    public UISprite spriteFlag;
    public GameObject rootFlags;
    public UIFont refSmallFont;
    public UIFont refLargeFont;
    public UIFont defSmallFont;
    public UIFont defLargeFont;

    /// <summary>
    /// Defaults to US, the enum's first value, until a flag is chosen.
    /// </summary>
    private E_Flag curFlag;
    private E_Status mStatus;

    private int mCounter;
    private bool nextActive;

    // Use this for initialization
    void Start ()
    {
        updateFlag();  		
    }

	// Update is called once per frame
	void Update ()
    {
        switch(mStatus)
        {
            case E_Status.Hide:
                break;
            case E_Status.Show:
                break;
            case E_Status.Changing:
                // Changing is entered only when hiding, so nextActive is false by the time it is
                // applied.
                mCounter--;
                if (mCounter <= 0)
                {
                    rootFlags.SetActive(nextActive);
                    mStatus = E_Status.Hide;
                }
                break;
        }
	}
    protected void OnHover(bool isOver)
    {
        ShowFlags(isOver);
    }

    public void OnFlagChanged(E_Flag flag, UIFont fontSmall, UIFont fontLarge)
    {
        curFlag = flag;
        updateFlag();
        // Choosing a flag closes the list immediately, without the frame delay.
        rootFlags.SetActive(false);
        mStatus = E_Status.Hide;

		// Localization will replace replacement, so we do it here instead of start.

        // set global small font
        UIFont small = (fontSmall == null) ? defSmallFont : fontSmall;
        // The replacement is swapped only when the reference font already has one and it differs;
        // a null font argument falls back to the default font.
        if (refSmallFont.replacement != null && refSmallFont.replacement != small)
        {
            refSmallFont.replacement = small;
        }


        // set global large font
        UIFont large = (fontLarge == null) ? defLargeFont : fontLarge;
        if (refLargeFont.replacement != null && refLargeFont.replacement != large)
        {
            refLargeFont.replacement = large;
        }

        BombItLocalization.L.SetLanguage(getLanguageId(flag));
    }

    public void ShowFlags(bool bShow)
    {
        nextActive = bShow;
        if (!nextActive)
        {
            mCounter = Delay_Frame;
            mStatus = E_Status.Changing;
        }
        else
        {
            rootFlags.SetActive(nextActive);
            mStatus = E_Status.Show;
        }
    }

    private void updateFlag()
    {
        spriteFlag.spriteName = FlagPreName + curFlag.ToString();
    }

    /// <summary>
    /// Several flags share one language: IN maps to US, PT to BR, the Latin American flags to ES
    /// and UA to RU, and anything unlisted falls back to US.
    /// </summary>
    private string getLanguageId(E_Flag flag)
    {
        string value = "US";
        switch(flag)
        {
            case E_Flag.US:
            case E_Flag.IN:
                value = "US";
                break;
                
            case E_Flag.UK:
                value = "UK";
                break;

            case E_Flag.BR:
            case E_Flag.PT:
                value = "BR";
                break;

            case E_Flag.DE:
                value = "DE";
                break;

            case E_Flag.ES:
            case E_Flag.MX:
            case E_Flag.ARG:
            case E_Flag.CL:
            case E_Flag.CO:
            case E_Flag.VE:
            case E_Flag.PE:
                value = "ES";
                break;

            case E_Flag.FR:
                value = "FR";
                break;

            case E_Flag.ID:
                value = "ID";
                break;

            case E_Flag.IT:
                value = "IT";
                break;

            case E_Flag.NL:
                value = "NL";
                break;

            case E_Flag.PL:
                value = "PL";
                break;

            case E_Flag.RU:
            case E_Flag.UA:
                value = "RU";
                break;

            case E_Flag.SE:
                value = "SE";
                break;

            case E_Flag.TR:
                value = "TR";
                break;

            case E_Flag.CN:
                value = "CN";
                break;

            default:
                value = "US";
                break;
        }
        return value;
    }
}
