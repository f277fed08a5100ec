/*
 * Gives the game's Dutch interface text, using the same constant names, grouping and order as IT
 * and PL, so any one identifier leads to the matching text in each language. The static class NL
 * holds only literals: no fields that change, no methods, nothing that runs. Since every member is
 * public const, the compiler embeds each string wherever it is used, and an assembly built against
 * an older value keeps showing that value until it is recompiled.
 */
namespace BombItLocalization
{
	/// <summary>
	/// Static, so it cannot be instantiated; each value is reached as NL.NAME.
	/// </summary>
	public static class NL
	{
		// Language
		public const string LB_LANGUAGE = "Nederlands";
		
		// Menu Strings
		public const string BTN_START = "STARTEN";
		public const string BTN_HOWTOPLAY = "SPELUITLEG";
		public const string BTN_MOREGAMES = "MEER SPELLEN";
		public const string BTN_CUP_MATCH = "RACEN";
		public const string BTN_MENU = "HOOFDMENU";
		public const string TIT_DAILY_CHALLENGE = "DAGELIJKSE UITDAGING";

		
		public const string TIT_CONTROLS = "Besturing";
		public const string LB_Player1 = "Speler 1";
		public const string LB_Player2 = "Speler 2";
		/// <summary>
		/// An instruction, not an error: it tells the player to click a control button to change
		/// it.
		/// </summary>
		public const string LB_ERR_HINT = "Klik op een knop om die aan te passen.";
		public const string LB_DRIVE = "Rijden";
		public const string LB_DRIFT = "Driften";
		public const string LB_USE_ITEM = "Voorwerp";
		public const string LB_RESET = "Resetten";
		public const string LB_PAUSE = "Pauzeren";
		public const string BTN_SAVE = "Opslaan";
		
		public const string BTN_BACK = "TERUG";
		public const string BTN_POWER_UPS = "POWER-UPS";
		/// <summary>
		/// Power-up captions BTN_ITEM1 to BTN_ITEM8 line up by digit with IT and PL; giving a digit
		/// a different item here would make Dutch disagree with the other languages.
		/// </summary>
		public const string BTN_ITEM1 = "BOM";
		public const string BTN_ITEM2 = "DUVELTJE IN EEN DOOSJE";
		public const string BTN_ITEM3 = "LASERPISTOOL";
		public const string BTN_ITEM4 = "MAGISCH TAPIJT";
		public const string BTN_ITEM5 = "ONOVERWINNELIJK";
		public const string BTN_ITEM6 = "EXTRA SNELHEID";
		public const string BTN_ITEM7 = "HANDSCHOENRAKET";
		public const string BTN_ITEM8 = "ROOKGORDIJN";
		
		public const string BTN_CHALLENGE = "UITDAGING";

		/// <summary>
		/// Track titles 1 to 6. TIT_MAP4 contains ï, so the file must stay in an encoding the
		/// compiler reads as intended or the title is compiled with other characters.
		/// </summary>
		public const string TIT_MAP1 = "Bloemenparkoers";
		public const string TIT_MAP2 = "Bommenkasteel";
		public const string TIT_MAP3 = "Bizarre waterval";
		public const string TIT_MAP4 = "Pinguïnparadijs";
		public const string TIT_MAP5 = "Superskipiste";
		public const string TIT_MAP6 = "Knotsgekke kabelbaan";
		   
		/// <summary>
		/// Daily-play labels; the day counts are literal text, so each changes only when its own
		/// string is edited.
		/// </summary>
		public const string TIT_DAILY_ATTENDANGE = "DAGEN GESPEELD";
		public const string TIT_CONTINUOUS = "DAGBELONINGEN";
		public const string LB_3DAYS = "3 dagen";
		public const string LB_9DAYS = "9 dagen";
		public const string LB_19DAYS = "19 dagen";
		public const string LB_26DAYS = "26 dagen";
		
		public const string LB_January = "Januari";
		public const string LB_February = "Februari";
		public const string LB_March = "Maart";
		public const string LB_April = "April";
		public const string LB_May = "Mei";
		public const string LB_June = "Juni";
		public const string LB_July = "Juli";
		public const string LB_August = "Augustus";
		public const string LB_September = "September";
		public const string LB_October = "Oktober";
		public const string LB_November = "November";
		public const string LB_December = "December";
		
		/// <summary>
		/// Achievements come in pairs that share a suffix, an ACH_NAME_ title and an ACH_INFO_
		/// description, eighteen of each; the suffix is all that links a title to its description.
		/// </summary>
		public const string BTN_ACHIEVEMENT = "PRESTATIES";
		public const string LB_REWARDS = "Beloningen:";
		public const string BTN_RECEIVE = "ONTVANGEN";
		public const string ACH_NAME_ultimateAllGear = "Alle spullen";
		public const string ACH_NAME_WelcomeToVictoryLane = "Overwinningsrondje";
		public const string ACH_NAME_FinishFirst = "Winnaar";
		public const string ACH_NAME_AllParts = "Alle upgrades";
		public const string ACH_NAME_TheBigBoss = "De grote baas";
		public const string ACH_NAME_AllDriver = "Superracer";
		public const string ACH_NAME_ArcadeMode = "Arcade";
		public const string ACH_NAME_TimeMode = "Tijd";
		public const string ACH_NAME_GoldMode = "Geld";
		public const string ACH_NAME_GoodCatcher = "Goede start";
		public const string ACH_NAME_BossMode = "Baas";
		public const string ACH_NAME_SurvivleMode = "Overleving";
		public const string ACH_NAME_BattleOutrunner = "Dubbele driftschade";
		public const string ACH_NAME_FlyingOutrunner = "Hoogvlieger";
		public const string ACH_NAME_Survivle = "De overlever";
		public const string ACH_NAME_MagicCarpetDriver = "Magische tapijtbestuurder";
		public const string ACH_NAME_FlowerJumper = "Bloemenspringer";
		public const string ACH_NAME_BombIt = "Bommen los";
		public const string ACH_INFO_ultimateAllGear = "Helemaal klaar";
		public const string ACH_INFO_WelcomeToVictoryLane = "Als 1e gefinisht op elk circuit in Moeilijk.";
		public const string ACH_INFO_FinishFirst = "Als 1e gefinisht op elk circuit in Normaal.";
		public const string ACH_INFO_AllParts = "Alle onderdelen van de kart verzameld.";
		public const string ACH_INFO_TheBigBoss = "Speltype Baas op alle circuits voltooid.";
		public const string ACH_INFO_AllDriver = "1 circuit met elk personage voltooid.";
		public const string ACH_INFO_ArcadeMode = "Speltype Arcade voltooid.";
		public const string ACH_INFO_TimeMode = "Speltype Tijd voltooid.";
		public const string ACH_INFO_GoldMode = "Speltype Geld voltooid.";
		/// <summary>
		/// Several descriptions carry their numbers as text, here 1st lap, 2 racers, 20 jumps and
		/// 10 bombings; none of them is filled in from a value.
		/// </summary>
		public const string ACH_INFO_GoodCatcher = "Als 1e de 1e ronde voltooid in het speltype Baas.";
		public const string ACH_INFO_BossMode = "Speltype Baas voltooid.";
		public const string ACH_INFO_SurvivleMode = "Speltype Overleving voltooid.";
		public const string ACH_INFO_BattleOutrunner = "2 racers tijdens 1 drift ingehaald.";
		public const string ACH_INFO_FlyingOutrunner = "2 racers al vliegend ingehaald.";
		public const string ACH_INFO_Survivle = "Circuit voltooid zonder levens te verliezen.";
		public const string ACH_INFO_MagicCarpetDriver = "2 racers met een magisch tapijt ingehaald.";
		public const string ACH_INFO_FlowerJumper = "20x op de bloem gesprongen.";
		public const string ACH_INFO_BombIt = "Anderen 10x gebombardeerd.";
		
		public const string SBTIT_CUP_INFO = "Kies een circuit";
		public const string SBTIT_PLAYERS = "Spelers";
		public const string SBTIT_DIFFICULTY = "Moeilijkheid";
		/// <summary>
		/// Difficulty buttons; the easy caption is shortened to MAKKEL. and ends in a full stop
		/// that is part of the string.
		/// </summary>
		public const string BTN_EASY = "MAKKEL.";
		public const string BTN_NORMAL = "NORMAAL";
		public const string BTN_HARD = "MOEILIJK";
		public const string BTN_GO = "START";
		
		public const string SBTIT_SELECT_VEHICLES = "Kies je voertuig";
		public const string SBTIT_SPEED = "Snelheid";
		/// <summary>
		/// The handling heading is shortened to Rijgedr., stored with its abbreviation point.
		/// </summary>
		public const string SBTIT_HANDLING = "Rijgedr.";
		public const string SBTIT_WEIGHT = "Gewicht";
		public const string LB_BUY_INFO = "Klik op de prijs om dit te kopen.";
		public const string LB_NO_MONEY = "Je hebt niet genoeg munten.";
		
		/// <summary>
		/// One hint per race mode. The laps hint names the Speluitleg menu in its own words rather
		/// than reusing BTN_HOWTOPLAY, so that button and this sentence are edited separately.
		/// </summary>
		public const string STR_LAPS_HINT = "Je kunt de besturing wijzigen in het menu Speluitleg.";
		public const string STR_TIME_HINT = "Gebruik voorwerpen om het circuit zo snel mogelijk te voltooien.";
		public const string STR_GOLD_HINT = "Val aan om munten te verdienen. Je verliest munten als je wordt aangevallen.";
		public const string STR_BOSS_HINT = "De baas ligt voor! Haal hem in en finish als eerste!";
		public const string STR_SURVIVAL_HINT = "Dit geeft aan wie er zal worden gebombardeerd.";
		
		public const string TIT_CONGRATULATIONS = "GEFELICITEERD!";
		public const string BTN_CONTINUE = "DOORGAAN";
		
		public const string TIT_PAUSE = "GEPAUZEERD";
		public const string BTN_RETRY = "OPNIEUW";
		public const string BTN_QUIT = "STOPPEN";
		
		/// <summary>
		/// Mode intro lines; the three laps in the boss intro are fixed text.
		/// </summary>
		public const string STR_INTRO_LAPS = "Finish als 1e";
		public const string STR_INTRO_TIME = "Finish binnen de tijd";
		public const string STR_INTRO_BOSS = "Haal in binnen 3 ronden";
		public const string STR_INTRO_GOLD = "Verzamel genoeg munten";
		public const string STR_INTRO_SURVIVAL = "De laatste wordt gebombardeerd";
		public const string LB_ANYKEY = "Druk om over te slaan.";
		
		public const string LB_TIME = "TIJD";
		public const string LB_LAPS = "RONDEN";
		
		public const string LB_OFF_HINT = "Van het circuit af!";
		/// <summary>
		/// The R key is written into the hint, so it does not follow any change made on the
		/// controls screen.
		/// </summary>
		public const string LB_RESET_HINT = "'R' = Resetten";
		
		/// <summary>
		/// Result screen text; the bonus, reward and total labels keep a trailing colon inside each
		/// string.
		/// </summary>
		public const string TIT_VICTORY = "GEWONNEN!";
		public const string TIT_FAILURE = "VERLOREN!";
		public const string LB_RESULT = "RESULTAAT";
		public const string LB_TIME_BONUS = "Tijdbonus:";
		public const string LB_ATTACK_BONUS = "Aanvalsbonus:";
		public const string LB_CHALLENGE_REWARD = "Beloning voor uitdaging:";
		public const string LB_CHALLENGE_TOTAL = "Totaal uitdaging:";

	}
}
