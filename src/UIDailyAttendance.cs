/*
 * Daily attendance calendar. On Start it loads the archives, marks attendance and highlights the
 * gift tier reached by the attended-day count. When markAttend returns true, it also pays that
 * tier's coin bonus with a sound, particles and a floating label. configMonth then fills the grid
 * for the month mMonth away from now (-1 to 1): it reuses or creates one day cell per mark and
 * lays the cells out from the first weekday of that month. showCalendar and hideCalendar scale the
 * panel in and out.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIDailyAttendance : UIBase
{
    private const string Pre_Day = "UIDay_";

	/// <summary>
	/// Each value equals the attended-day threshold that setGiftType checks for that tier.
	/// </summary>
	public enum Gf_Type
	{
		None = 0,
		ThreeDays = 3,
		NineDays = 9,
        NineteenDays = 19,
        TwentySixDays = 26
	}

    [System.Serializable]
    public class GiftsRef
    {
        public UIGiftPanel gift3Days;
        public UIGiftPanel gift9Days;
        public UIGiftPanel gift19Days;
        public UIGiftPanel gift26Days;
    }

	private Gf_Type mGiftType;

	public UIAtlas menuAtlas;
    public UILabel lbMonth;

    public ParticleSystem particleGift;
	public UILabel txtBonus;
	public Vector3 bonusOff = Vector3.zero;

    public GiftsRef giftsRef;
	public Transform prefabDay;
	public Transform dayAnchorTL;
	public Transform dayAnchorBR;
    
	public UIGiftPanel[] attendDays;
	public int rowNumber = 8;
	public int colNumber = 4;

	public AudioClip audioStamp;
	public AudioClip audioGift;

	/// <summary>
	/// Weekday index of the month's first day, 0 for Sunday; it offsets every cell in reposition.
	/// </summary>
	private int startDayOfMonth;
	private int mMonth;
	/// <summary>
	/// Month number 1 to 12 after the offset, used to index Str_Months.
	/// </summary>
	private int mRealMonth;
    private static readonly string[] Str_Months = new string[]
    {
        "LB_January",
        "LB_February",
        "LB_March",
        "LB_April",
        "LB_May",
        "LB_June",
        "LB_July",
        "LB_August",
        "LB_September",
        "LB_October",
        "LB_November",
        "LB_December"
    };

	private List<UIDay> mDays;
	private TweenPosition mTwPos;
	private TweenScale mTwScale;

	void Awake()
	{
		mDays = new List<UIDay>();
		mTwPos = GetComponent<TweenPosition>();
		mTwScale = GetComponent<TweenScale>();
	}

	// Use this for initialization
	void Start()
	{
		bool bAttended = false;

		PlayerArchives.Instance.loadArchives();
		bAttended = PlayerArchives.Instance.markAttend();
		
		setGiftType();
		if(bAttended)
		{
			AudioManager.sInstance.PlayUISound(audioStamp);
			setDaysGift(true);
		}
		else
		{
			setDaysGift(false);
		}

		configMonth();
	}

    private void hideCalendar()
    {
		// The handler deactivates the panel once the reverse tween ends, and tweenFinished clears
		// it so a later forward play does not hide the panel.
		mTwScale.Play(false);
		mTwScale.onFinished = tweenFinished;
    }

	public void showCalendar()
	{
		gameObject.SetActive(true);
		mTwScale.Play(true);
	}

	private void tweenFinished(UITweener tween)
	{
		mTwScale.onFinished = null;
		gameObject.SetActive(false);
	}

	private void doneExtention(UITweener tween)
	{
	}

	void preClick()
	{
		// preClick and nextClick keep mMonth within -1..1; for example, from -1 further preClick
		// calls do nothing.
		if(mMonth >-1)
		{
			--mMonth;
			configMonth();
		}
	}

	void nextClick()
	{
		if(mMonth <1)
		{
			++mMonth;
			configMonth();
		}
	}

	// -1 =>last month 0 => current month 1=>next month
    public void configMonth()
	{
		System.DateTime now = System.DateTime.Now;
		List<int> marks = null;

        System.DateTime curDate = now;

		marks = PlayerArchives.Instance.MarksFromNow(mMonth);

		if(mMonth != 0)
		{
            // The offset is applied to today's date, and the day is then forced to 1, so
            // startDayOfMonth is the weekday of that month's first day.
            now = now.AddMonths(mMonth);
		}

        curDate = new System.DateTime(now.Year, now.Month, 1);
        startDayOfMonth = (int)curDate.DayOfWeek;
		mRealMonth = now.Month;

        setCalendar(marks);
	}

	private void setGiftType()
	{
		int cnt = 0;
		cnt = PlayerArchives.Instance.AttendDays();
        // The highest threshold reached wins: 20 days gives NineteenDays, and 2 days gives None.
        if(cnt >= 26)
        {
            mGiftType = Gf_Type.TwentySixDays;
        }
        else if (cnt >= 19)
        {
            mGiftType = Gf_Type.NineteenDays;
        }
        else if (cnt >= 9)
        {
            mGiftType = Gf_Type.NineDays;
        }
        else if (cnt >= 3)
        {
            mGiftType = Gf_Type.ThreeDays;
        }
        else
        {
            mGiftType = Gf_Type.None;
        }
	}
    
	private void setDaysGift(bool showAnim)
	{
		int bonus = 0;
		Vector3 tgtPos = Vector3.zero;

		// The tier's panel is highlighted whether or not showAnim is set; None forces showAnim off
		// because there is no panel to target.
		switch(mGiftType)
		{
		case Gf_Type.None:
			showAnim = false;
			break;
		case Gf_Type.ThreeDays:
			tgtPos = giftsRef.gift3Days.transform.localPosition;
			giftsRef.gift3Days.setHighLight(true);
			break;
		case Gf_Type.NineDays:
			tgtPos = giftsRef.gift9Days.transform.localPosition;
			giftsRef.gift9Days.setHighLight(true);
			break;
		case Gf_Type.NineteenDays:
			tgtPos = giftsRef.gift19Days.transform.localPosition;
			giftsRef.gift19Days.setHighLight(true);
			break;
		case Gf_Type.TwentySixDays:
			tgtPos = giftsRef.gift26Days.transform.localPosition;
			giftsRef.gift26Days.setHighLight(true);
			break;
		default:
			break;
		}

		if(showAnim)
		{
			TweenPosition twPos = null;

			AudioManager.sInstance.PlayUISound(audioGift);

			bonus = getBonus(mGiftType);
			txtBonus.text = string.Empty + bonus;
			txtBonus.cachedTransform.localPosition = Vector3.zero;
			// The label moves from zero to bonusOff over the particle duration, starting after the
			// particle start delay.
			twPos = TweenPosition.Begin(txtBonus.gameObject, particleGift.duration, bonusOff);
			twPos.method = UITweener.Method.EaseInOut;
			twPos.delay = particleGift.startDelay;

			// Coins are credited only on the showAnim path, which Start takes only when markAttend
			// returned true.
			PlayerArchives.Instance.Coins += bonus;

			particleGift.transform.localPosition = tgtPos;
			particleGift.gameObject.SetActive(true);
			particleGift.Play();
		}
	}

	private void setCalendar(List<int> marks)
	{
        int i;
		UIDay day = null;

		// One cell per entry in marks; cells are reused by index and extras are hidden, so the
		// pool only grows.
		for(i=0; i<marks.Count; ++i)
		{
            if (i < mDays.Count)
            {
                day = mDays[i];
            }
            else
            {
                day = createDayUI(i);
                mDays.Add(day);
            }

            day.gameObject.SetActive(true);
			day.Status = marks[i];      
		}

        for(i=marks.Count; i < mDays.Count; ++i)
        {
            mDays[i].gameObject.SetActive(false);
        }

        reposition();
	}

	private UIDay createDayUI(int day)
	{
	    UIDay dayUI = null;
		Vector3 pos = Vector3.zero;
		Transform tf = null;

		tf = Instantiate(prefabDay) as Transform;
		tf.parent = transform;
		tf.localPosition = pos;
		tf.localScale = Vector3.one;
		dayUI = tf.GetComponent<UIDay>();
		dayUI.name = Pre_Day + day;
		// Day is 1-based while the index is 0-based.
		dayUI.Day = day + 1;

	    return dayUI;
	}

	private void reposition ()
	{
		int i;
		Transform item = null;
		int row;
		int column;
		Vector3 pos = Vector3.zero;

        string dateStr = Str_Months[mRealMonth - 1];

        (lbMonth as UILabelEx).LocalizationId = dateStr;
        
		for(i=0; i<mDays.Count; ++i)
		{
            item = mDays[i].transform;

            // rowNumber serves as cells per row. With the default of 8, startDayOfMonth 3 and i 5,
            // the index is 8, giving row 1 and column 0. x spreads over rowNumber-1 gaps and y
            // over colNumber-1 gaps between the two anchors.
            row = (i + startDayOfMonth)/rowNumber;
            column = (i + startDayOfMonth)%rowNumber;
            
            pos.x = (dayAnchorBR.localPosition.x - dayAnchorTL.localPosition.x) * column / (rowNumber -1) + dayAnchorTL.localPosition.x;
            pos.y = (dayAnchorBR.localPosition.y - dayAnchorTL.localPosition.y) * row / (colNumber -1) + dayAnchorTL.localPosition.y; 

			item.localPosition = pos;
		}   
    }

	/// <summary>
	/// Coins per tier: 100, 200, 300 and 400; None and any other value give 0.
	/// </summary>
	private int getBonus (Gf_Type type)
	{
		int bonus = 0;
		switch(type)
		{
		case Gf_Type.None:
			bonus =0;
			break;
		case Gf_Type.ThreeDays:
			bonus = 100;
			break;
		case Gf_Type.NineDays:
			bonus = 200;
			break;
        case Gf_Type.NineteenDays:
            bonus = 300;
            break;
        case Gf_Type.TwentySixDays:
            bonus = 400;
            break;
		default:
			break;
		}

		return bonus;
	}
}
