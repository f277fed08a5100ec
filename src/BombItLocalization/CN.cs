/*
 * Supplies the Simplified Chinese wording for the game's menus, control setup, power-ups, tracks,
 * daily sign-in and streak rewards, month names, achievements, race and vehicle setup, mode hints,
 * and pause and result screens. The class declares only public const string fields, with no
 * methods, state or call order. A caller reads a field by its name, and CN, DE, ES, FR and ID
 * declare the same names in the same order. Each value is a compile-time constant that the
 * compiler copies into any assembly that reads it, so an edited string shows there only after that
 * assembly is rebuilt.
 */
namespace BombItLocalization
{
	// Simplified Chinese text table, with the same field names as L.
	public static class CN
	{
		/// <summary>
		/// The language's name is written in its own script, as LB_LANGUAGE is in each of the five
		/// tables. A list built from these fields therefore shows every language under its own name
		/// rather than a translated one.
		/// </summary>
		public const string LB_LANGUAGE = "简体中文";
		public const string BTN_START = "开始游戏";
		public const string BTN_HOWTOPLAY = "玩法说明";
		public const string BTN_MOREGAMES = "更多游戏";
		public const string BTN_CUP_MATCH = "比赛";
		public const string BTN_MENU = "主菜单";

		public const string TIT_DAILY_CHALLENGE = "每日挑战";

		public const string TIT_CONTROLS = "操作";
		/// <summary>
		/// The player number follows the word with no space (玩家1), whereas the German, Spanish,
		/// French and Indonesian tables put a space before the digit.
		/// </summary>
		public const string LB_Player1 = "玩家1";
		public const string LB_Player2 = "玩家2";
		public const string LB_ERR_HINT = "点击操作按钮即可修改。";
		public const string LB_DRIVE = "驾驶";
		public const string LB_DRIFT = "漂移";
		public const string LB_USE_ITEM = "使用道具";
		public const string LB_RESET = "重置";
		public const string LB_PAUSE = "暂停";
		public const string BTN_SAVE = "保存";
		public const string BTN_BACK = "返回";

		public const string BTN_POWER_UPS = "道具";
		/// <summary>
		/// BTN_ITEM1 to BTN_ITEM8 name eight power-ups, and each number names the same item in all
		/// five tables: ITEM1 is the bomb and ITEM4 the magic carpet. Adding or renumbering an item
		/// means changing every table together.
		/// </summary>
		public const string BTN_ITEM1 = "炸弹";
		public const string BTN_ITEM2 = "惊吓盒";
		public const string BTN_ITEM3 = "激光枪";
		public const string BTN_ITEM4 = "魔毯";
		public const string BTN_ITEM5 = "无敌";
		public const string BTN_ITEM6 = "加速";
		public const string BTN_ITEM7 = "拳套火箭";
		public const string BTN_ITEM8 = "烟幕";

		public const string BTN_CHALLENGE = "挑战";
		/// <summary>
		/// TIT_MAP1 to TIT_MAP6 are six track names, and each suffix carries the same track in
		/// every table; TIT_MAP4 is the penguin track in all five.
		/// </summary>
		public const string TIT_MAP1 = "花环赛道";
		public const string TIT_MAP2 = "炸弹城堡";
		public const string TIT_MAP3 = "奇异瀑布";
		public const string TIT_MAP4 = "企鹅乐园";
		public const string TIT_MAP5 = "超级滑雪场";
		public const string TIT_MAP6 = "疯狂缆车";

		public const string TIT_DAILY_ATTENDANGE = "每日签到";
		public const string TIT_CONTINUOUS = "连续奖励";
		/// <summary>
		/// The day counts 3, 9, 19 and 26 are written into each label as text, with 天 straight
		/// after the digits. A different count needs the label edited here and in the other four
		/// tables.
		/// </summary>
		public const string LB_3DAYS = "3天";
		public const string LB_9DAYS = "9天";
		public const string LB_19DAYS = "19天";
		public const string LB_26DAYS = "26天";

		/// <summary>
		/// Month names are fixed literals, January to December, so they do not follow the operating
		/// system's culture settings.
		/// </summary>
		public const string LB_January = "一月";
		public const string LB_February = "二月";
		public const string LB_March = "三月";
		public const string LB_April = "四月";
		public const string LB_May = "五月";
		public const string LB_June = "六月";
		public const string LB_July = "七月";
		public const string LB_August = "八月";
		public const string LB_September = "九月";
		public const string LB_October = "十月";
		public const string LB_November = "十一月";
		public const string LB_December = "十二月";

		public const string BTN_ACHIEVEMENT = "成就";
		/// <summary>
		/// The label ends in a full-width colon (：), as do LB_TIME_BONUS, LB_ATTACK_BONUS,
		/// LB_CHALLENGE_REWARD and LB_CHALLENGE_TOTAL at the end, so the colon travels with the
		/// translation.
		/// </summary>
		public const string LB_REWARDS = "奖励：";
		public const string BTN_RECEIVE = "领取";

		/// <summary>
		/// Eighteen ACH_NAME_ fields pair with eighteen ACH_INFO_ fields by the text after the
		/// prefix, such as ACH_NAME_BombIt with ACH_INFO_BombIt. The suffixes are spelled the same
		/// in both groups and in every table.
		/// </summary>
		public const string ACH_NAME_ultimateAllGear = "全副武装";
		public const string ACH_NAME_WelcomeToVictoryLane = "胜利之路";
		public const string ACH_NAME_FinishFirst = "冠军";
		public const string ACH_NAME_AllParts = "改装达人";
		public const string ACH_NAME_TheBigBoss = "终极首领";
		public const string ACH_NAME_AllDriver = "全能车手";
		public const string ACH_NAME_ArcadeMode = "街机模式";
		public const string ACH_NAME_TimeMode = "计时模式";
		public const string ACH_NAME_GoldMode = "金币模式";
		public const string ACH_NAME_GoodCatcher = "完美起步";
		public const string ACH_NAME_BossMode = "首领模式";
		public const string ACH_NAME_SurvivleMode = "生存模式";
		public const string ACH_NAME_BattleOutrunner = "漂移双超";
		public const string ACH_NAME_FlyingOutrunner = "飞行超车";
		public const string ACH_NAME_Survivle = "幸存者";
		public const string ACH_NAME_MagicCarpetDriver = "魔毯车手";
		public const string ACH_NAME_FlowerJumper = "跳花高手";
		public const string ACH_NAME_BombIt = "炸翻全场";

		public const string ACH_INFO_ultimateAllGear = "装备齐全";
		public const string ACH_INFO_WelcomeToVictoryLane = "在困难模式下所有赛道均获得第1名。";
		public const string ACH_INFO_FinishFirst = "在普通模式下所有赛道均获得第1名。";
		public const string ACH_INFO_AllParts = "收集了卡丁车的所有部件。";
		public const string ACH_INFO_TheBigBoss = "在所有赛道完成首领模式。";
		public const string ACH_INFO_AllDriver = "每个角色各完成1条赛道。";
		public const string ACH_INFO_ArcadeMode = "完成街机模式。";
		public const string ACH_INFO_TimeMode = "完成计时模式。";
		public const string ACH_INFO_GoldMode = "完成金币模式。";
		public const string ACH_INFO_GoodCatcher = "首领模式中第1圈就获得第1名。";
		public const string ACH_INFO_BossMode = "完成首领模式。";
		public const string ACH_INFO_SurvivleMode = "完成生存模式。";
		/// <summary>
		/// Counts in these descriptions, such as 2 drivers here and 20 jumps and 10 bomb hits
		/// below, are plain text in each language.
		/// </summary>
		public const string ACH_INFO_BattleOutrunner = "1次漂移中超越2名车手。";
		public const string ACH_INFO_FlyingOutrunner = "飞行中超越2名车手。";
		public const string ACH_INFO_Survivle = "完成一条赛道且未损失任何生命。";
		public const string ACH_INFO_MagicCarpetDriver = "用魔毯超越2名车手。";
		public const string ACH_INFO_FlowerJumper = "在花朵上跳跃20次。";
		public const string ACH_INFO_BombIt = "炸中其他车手10次。";

		public const string SBTIT_CUP_INFO = "选择赛道";
		public const string SBTIT_PLAYERS = "玩家人数";
		public const string SBTIT_DIFFICULTY = "难度";
		public const string BTN_EASY = "简单";
		public const string BTN_NORMAL = "普通";
		public const string BTN_HARD = "困难";
		public const string BTN_GO = "出发";

		public const string SBTIT_SELECT_VEHICLES = "选择你的赛车";
		public const string SBTIT_SPEED = "速度";
		public const string SBTIT_HANDLING = "操控";
		public const string SBTIT_WEIGHT = "重量";
		public const string LB_BUY_INFO = "点击价格即可购买此部件。";
		public const string LB_NO_MONEY = "你的金币不足。";

		public const string STR_LAPS_HINT = "你可以在玩法说明菜单中修改操作。";
		public const string STR_TIME_HINT = "使用道具，尽快跑完赛道。";
		public const string STR_GOLD_HINT = "攻击可获得金币，被攻击会失去金币。";
		/// <summary>
		/// The break in the sentence is the full-width double dash ——, where the other tables use
		/// an en dash, an em dash or a colon.
		/// </summary>
		public const string STR_BOSS_HINT = "首领就在前方——追上它并第一个冲线！";
		public const string STR_SURVIVAL_HINT = "这里显示谁将被炸掉。";
		public const string TIT_CONGRATULATIONS = "恭喜！";
		public const string BTN_CONTINUE = "继续";
		public const string TIT_PAUSE = "已暂停";
		public const string BTN_RETRY = "重试";
		public const string BTN_QUIT = "退出";

		public const string STR_INTRO_LAPS = "获得第1名";
		public const string STR_INTRO_TIME = "在规定时间内完成";
		public const string STR_INTRO_BOSS = "3圈内追上";
		public const string STR_INTRO_GOLD = "收集足够的金币";
		public const string STR_INTRO_SURVIVAL = "最后一名将被炸掉";

		public const string LB_ANYKEY = "按任意键跳过。";
		public const string LB_TIME = "时间";
		public const string LB_LAPS = "圈数";
		public const string LB_OFF_HINT = "偏离赛道！";
		/// <summary>
		/// The key letter 'R' is written into the text in every table. Single quotes need no
		/// escaping inside a C# double-quoted literal.
		/// </summary>
		public const string LB_RESET_HINT = "按'R'键重置";
		public const string TIT_VICTORY = "你赢了！！！";
		public const string TIT_FAILURE = "你输了";
		public const string LB_RESULT = "结果";
		public const string LB_TIME_BONUS = "时间奖励：";
		public const string LB_ATTACK_BONUS = "攻击奖励：";
		public const string LB_CHALLENGE_REWARD = "挑战奖励：";
		public const string LB_CHALLENGE_TOTAL = "挑战总计：";
	}
}
