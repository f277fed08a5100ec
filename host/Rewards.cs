// The host example: the screens of rewards and progress — the UIClearance and UIAchievement scenes, and the main
// menu's daily calendar with its UIDay prefab. Art is a blank placeholder.
using System;
using UnityEngine;

public static partial class Scenes
{
	// The end of the last world's cup: a click anywhere (`click UIClearance`) returns to the main menu.
	static void LoadClearance()
	{
		UIClearance clearance = Build.Obj("UIClearance", null).AddComponent<UIClearance>();
		clearance.musicBackground = Build.Clip<AudioClip>("bgm_clearance");
	}

	// The achievements: one tile per achievement, named for it, the tooltip a hover shows, the reward and its buttons.
	static void LoadAchievement()
	{
		GameObject root = Build.Obj("UIRoot", null, typeof(UIRoot));
		GameObject logicGo = Build.Obj("AchievementLogic", root.transform);
		UIAchievementLogic logic = logicGo.AddComponent<UIAchievementLogic>();
		logic.musicBackground = Build.Clip<AudioClip>("bgm_achievement");
		logic.txtRewards = Build.Label("txtRewards", root.transform, "");
		logic.btnReceive = Build.Button("btnReceive", root.transform, logicGo, "receiveClick").AddComponent<UIButton>();
		Build.Button("btnBack", root.transform, logicGo, "backClick");

		string[] names = Enum.GetNames(typeof(AchievementManager.Achieve_Modes));
		logic.allAchieveBoxes = new UIAchieveBox[names.Length - 1];
		for (int i = 0; i < logic.allAchieveBoxes.Length; i++)
		{
			GameObject go = Build.Obj(names[i], root.transform, new Vector3(-300f + 100f * (i % 6), 150f - 100f * (i / 6), 0f));
			UIAchieveBox box = go.AddComponent<UIAchieveBox>();
			box.spriteBg = Build.Obj("spriteBg", go.transform, typeof(UISprite), typeof(UIAutoRotate)).GetComponent<UISprite>();
			box.spriteAchieve = Build.Sprite("spriteAchieve", go.transform, "");
			box.spriteSelector = Build.Sprite("spriteSelector", go.transform, "");
			logic.allAchieveBoxes[i] = box;
		}

		GameObject tip = Build.Obj("UIAchieveToolTip", root.transform);
		logic.uiToolTip = tip.AddComponent<UIAchieveToolTip>();
		logic.uiToolTip.spriteArea = Build.Sprite("spriteArea", root.transform, "");
		logic.uiToolTip.spriteTipBg = Build.Sprite("spriteTipBg", tip.transform, "");
		logic.uiToolTip.txtAchName = Build.Label("txtAchName", tip.transform, "");
		logic.uiToolTip.txtAchInfo = Build.Label("txtAchInfo", tip.transform, "");
		tip.SetActive(false);
	}

	// A day of the calendar (UIDailyAttendance.prefabDay): its number and one mark of three.
	public static void Day(GameObject go)
	{
		UIDay day = go.AddComponent<UIDay>();
		day.sprAttend = Build.Sprite("sprAttend", go.transform, "day_attend");
		day.sprFuture = Build.Sprite("sprFuture", go.transform, "day_future");
		day.sprUnattend = Build.Sprite("sprUnattend", go.transform, "day_unattend");
		day.lbDay = Build.Label("lbDay", go.transform, "");
	}

	// The daily calendar: inactive until attendClick shows it; the month, the four streak gifts and the bonus.
	static UIDailyAttendance Attendance(Transform parent)
	{
		GameObject go = Build.Obj("UIDailyAttendance", parent, typeof(TweenPosition), typeof(TweenScale));
		TweenScale scale = go.GetComponent<TweenScale>();
		scale.from = new Vector3(0.01f, 0.01f, 1f);
		scale.to = Vector3.one;
		scale.duration = 0.3f;
		scale.enabled = false;
		go.GetComponent<TweenPosition>().enabled = false;
		UIDailyAttendance calendar = go.AddComponent<UIDailyAttendance>();
		calendar.lbMonth = Build.LocalizedLabel("lbMonth", go.transform, "LB_January");
		calendar.giftsRef = new UIDailyAttendance.GiftsRef();
		calendar.giftsRef.gift3Days = Gift("gift3Days", go.transform, "LB_3DAYS");
		calendar.giftsRef.gift9Days = Gift("gift9Days", go.transform, "LB_9DAYS");
		calendar.giftsRef.gift19Days = Gift("gift19Days", go.transform, "LB_19DAYS");
		calendar.giftsRef.gift26Days = Gift("gift26Days", go.transform, "LB_26DAYS");
		calendar.particleGift = Build.Obj("particleGift", go.transform, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
		calendar.particleGift.duration = 1f;
		calendar.particleGift.gameObject.SetActive(false);
		calendar.txtBonus = Build.Label("txtBonus", go.transform, "");
		calendar.bonusOff = new Vector3(0f, 60f, 0f);
		calendar.prefabDay = ((GameObject)Resources.Load("UIDay")).transform;
		calendar.dayAnchorTL = Build.Obj("dayAnchorTL", go.transform, new Vector3(-210f, 120f, 0f)).transform;
		calendar.dayAnchorBR = Build.Obj("dayAnchorBR", go.transform, new Vector3(210f, -120f, 0f)).transform;
		calendar.audioStamp = Build.Clip<AudioClip>("sfx_stamp");
		calendar.audioGift = Build.Clip<AudioClip>("sfx_gift");
		Build.Button("btnPreMonth", go.transform, go, "preClick");
		Build.Button("btnNextMonth", go.transform, go, "nextClick");
		Build.Button("btnCloseCalendar", go.transform, go, "hideCalendar");
		go.SetActive(false);
		return calendar;
	}

	static UIGiftPanel Gift(string name, Transform parent, string id)
	{
		GameObject go = Build.Obj(name, parent);
		UIGiftPanel gift = go.AddComponent<UIGiftPanel>();
		gift.normalBg = Build.Obj("normalBg", go.transform).transform;
		gift.highlightBg = Build.Sprite("highlightBg", go.transform, name + "_highlight").transform;
		Build.LocalizedLabel("txtInfo", go.transform, id);
		return gift;
	}
}
