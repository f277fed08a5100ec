/*
 * Supplies the German wording for the same screens as the other language tables: menus, control
 * setup, power-ups, tracks, daily-play rewards, months, achievements, race and vehicle setup, mode
 * hints and result screens. Only public const string fields are declared, with no methods or
 * state, and their names and order match CN, ES, FR and ID field for field. Because each value is
 * a compile-time constant, any assembly that reads a field holds its own copy of the text and
 * shows an edit only after it is rebuilt.
 */
namespace BombItLocalization
{
	// German text table, with the same field names as L.
	public static class DE
	{
		/// <summary>
		/// Umlauts and ß appear in many strings here (HAUPTMENÜ, Überlebensmodus, große). The file
		/// has to stay in an encoding such as UTF-8 that the compiler reads back unchanged.
		/// </summary>
		public const string LB_LANGUAGE = "Deutsch";
		/// <summary>
		/// Casing is stored in each string rather than applied later. Most BTN_ and TIT_ values
		/// here are in capitals, while LB_ labels and some buttons, such as BTN_SAVE, are in mixed
		/// case.
		/// </summary>
		public const string BTN_START = "SPIEL STARTEN";
		public const string BTN_HOWTOPLAY = "SPIELANLEITUNG";
		public const string BTN_MOREGAMES = "MEHR SPIELE";
		public const string BTN_CUP_MATCH = "RENNEN";
		public const string BTN_MENU = "HAUPTMENÜ";

		/// <summary>
		/// German text can run far longer than Chinese: this title is 24 characters (TÄGLICHE
		/// HERAUSFORDERUNG) against 4 in CN. Any fixed space reserved for a field has to fit the
		/// longest table's text.
		/// </summary>
		public const string TIT_DAILY_CHALLENGE = "TÄGLICHE HERAUSFORDERUNG";

		public const string TIT_CONTROLS = "Steuerung";
		/// <summary>
		/// A space separates word and number here, unlike the Chinese table's 玩家1.
		/// </summary>
		public const string LB_Player1 = "Spieler 1";
		public const string LB_Player2 = "Spieler 2";
		public const string LB_ERR_HINT = "Klicke auf eine Steuertaste, um sie zu ändern.";
		public const string LB_DRIVE = "Fahren";
		public const string LB_DRIFT = "Driften";
		public const string LB_USE_ITEM = "Gegenstand benutzen";
		public const string LB_RESET = "Zurücksetzen";
		public const string LB_PAUSE = "Pause";
		public const string BTN_SAVE = "Speichern";
		public const string BTN_BACK = "ZURÜCK";

		public const string BTN_POWER_UPS = "POWER-UPS";
		/// <summary>
		/// BTN_ITEM1 to BTN_ITEM8 keep the same power-up under the same number as the other tables.
		/// BTN_ITEM2 is the jack-in-the-box here, the surprise box in Spanish and Indonesian, and
		/// 惊吓盒 in Chinese.
		/// </summary>
		public const string BTN_ITEM1 = "BOMBE";
		public const string BTN_ITEM2 = "SPRINGTEUFEL";
		public const string BTN_ITEM3 = "LASERKANONE";
		public const string BTN_ITEM4 = "FLIEGENDER TEPPICH";
		public const string BTN_ITEM5 = "UNBESIEGBARKEIT";
		public const string BTN_ITEM6 = "EXTRATEMPO";
		public const string BTN_ITEM7 = "HANDSCHUHRAKETE";
		public const string BTN_ITEM8 = "NEBELWAND";

		public const string BTN_CHALLENGE = "HERAUSFORDERUNG";
		public const string TIT_MAP1 = "Blumen-Looping";
		public const string TIT_MAP2 = "Bombenburg";
		public const string TIT_MAP3 = "Wundersamer Wasserfall";
		public const string TIT_MAP4 = "Pinguin-Paradies";
		public const string TIT_MAP5 = "Super-Skipark";
		public const string TIT_MAP6 = "Verrückte Seilbahn";

		public const string TIT_DAILY_ATTENDANGE = "TÄGLICH SPIELEN";
		public const string TIT_CONTINUOUS = "SERIENBELOHNUNGEN";
		/// <summary>
		/// The day counts are literal text, so changing one means editing this label in every
		/// table.
		/// </summary>
		public const string LB_3DAYS = "3 Tage";
		public const string LB_9DAYS = "9 Tage";
		public const string LB_19DAYS = "19 Tage";
		public const string LB_26DAYS = "26 Tage";

		/// <summary>
		/// Month names are fixed literals and do not come from .NET culture formatting.
		/// </summary>
		public const string LB_January = "Januar";
		public const string LB_February = "Februar";
		public const string LB_March = "März";
		public const string LB_April = "April";
		public const string LB_May = "Mai";
		public const string LB_June = "Juni";
		public const string LB_July = "Juli";
		public const string LB_August = "August";
		public const string LB_September = "September";
		public const string LB_October = "Oktober";
		public const string LB_November = "November";
		public const string LB_December = "Dezember";

		public const string BTN_ACHIEVEMENT = "ERFOLGE";
		/// <summary>
		/// The colon sits right after the word with no space, here and in the four bonus and total
		/// labels at the end. The French table puts a space before it.
		/// </summary>
		public const string LB_REWARDS = "Belohnungen:";
		public const string BTN_RECEIVE = "ABHOLEN";

		/// <summary>
		/// Each ACH_NAME_ field has an ACH_INFO_ partner with the same suffix, eighteen pairs in
		/// all, spelled identically across the five tables.
		/// </summary>
		public const string ACH_NAME_ultimateAllGear = "Voll ausgerüstet";
		public const string ACH_NAME_WelcomeToVictoryLane = "Siegerstraße";
		public const string ACH_NAME_FinishFirst = "Sieger";
		public const string ACH_NAME_AllParts = "Aufgemotzt";
		public const string ACH_NAME_TheBigBoss = "Der große Boss";
		public const string ACH_NAME_AllDriver = "Allesfahrer";
		public const string ACH_NAME_ArcadeMode = "Arcade-Modus";
		public const string ACH_NAME_TimeMode = "Zeitmodus";
		public const string ACH_NAME_GoldMode = "Geldmodus";
		public const string ACH_NAME_GoodCatcher = "Toller Start";
		public const string ACH_NAME_BossMode = "Boss-Modus";
		public const string ACH_NAME_SurvivleMode = "Überlebensmodus";
		public const string ACH_NAME_BattleOutrunner = "Doppelter Drift-Schaden";
		public const string ACH_NAME_FlyingOutrunner = "Schneller Flieger";
		public const string ACH_NAME_Survivle = "Der Überlebende";
		public const string ACH_NAME_MagicCarpetDriver = "Teppichfahrer";
		public const string ACH_NAME_FlowerJumper = "Blumenspringer";
		public const string ACH_NAME_BombIt = "Bombig";

		public const string ACH_INFO_ultimateAllGear = "Komplett ausgestattet";
		public const string ACH_INFO_WelcomeToVictoryLane = "Auf jeder Strecke im schweren Modus Erster geworden.";
		public const string ACH_INFO_FinishFirst = "Werde auf jeder Strecke im normalen Modus Erster.";
		public const string ACH_INFO_AllParts = "Alle Teile des Karts gesammelt.";
		public const string ACH_INFO_TheBigBoss = "Den Boss-Modus auf allen Strecken beendet.";
		public const string ACH_INFO_AllDriver = "Mit jeder Figur 1 Strecke beendet.";
		public const string ACH_INFO_ArcadeMode = "Arcade-Modus beendet.";
		public const string ACH_INFO_TimeMode = "Zeitmodus beendet.";
		public const string ACH_INFO_GoldMode = "Geldmodus beendet.";
		public const string ACH_INFO_GoodCatcher = "Im Boss-Modus in der 1. Runde Erster geworden.";
		public const string ACH_INFO_BossMode = "Boss-Modus beendet.";
		public const string ACH_INFO_SurvivleMode = "Überlebensmodus beendet.";
		public const string ACH_INFO_BattleOutrunner = "In 1 Drift 2 Fahrer überholt.";
		public const string ACH_INFO_FlyingOutrunner = "Im Flug 2 Fahrer überholt.";
		public const string ACH_INFO_Survivle = "Eine Strecke ohne Lebensverlust beendet.";
		public const string ACH_INFO_MagicCarpetDriver = "Mit einem fliegenden Teppich 2 Fahrer überholt.";
		/// <summary>
		/// The 20 and 10 in these two lines, like the 2 in the overtaking achievements above, are
		/// fixed in the text of each language.
		/// </summary>
		public const string ACH_INFO_FlowerJumper = "20x auf die Blume gesprungen.";
		public const string ACH_INFO_BombIt = "Andere 10x bombardiert.";

		public const string SBTIT_CUP_INFO = "Wähle eine Strecke";
		public const string SBTIT_PLAYERS = "Spieler";
		public const string SBTIT_DIFFICULTY = "Schwierigkeit";
		public const string BTN_EASY = "LEICHT";
		public const string BTN_NORMAL = "NORMAL";
		public const string BTN_HARD = "SCHWER";
		public const string BTN_GO = "LOS";

		public const string SBTIT_SELECT_VEHICLES = "Wähle dein Fahrzeug";
		public const string SBTIT_SPEED = "Tempo";
		public const string SBTIT_HANDLING = "Handling";
		public const string SBTIT_WEIGHT = "Gewicht";
		public const string LB_BUY_INFO = "Klicke auf den Preis, um dieses Teil zu kaufen.";
		public const string LB_NO_MONEY = "Du hast nicht genug Münzen.";

		public const string STR_LAPS_HINT = "Die Steuerung kannst du im Menü Spielanleitung ändern.";
		public const string STR_TIME_HINT = "Benutze Gegenstände, um die Strecke so schnell wie möglich zu schaffen.";
		public const string STR_GOLD_HINT = "Greife an, um Münzen zu verdienen. Wirst du angegriffen, verlierst du Münzen.";
		/// <summary>
		/// A spaced en dash breaks the sentence here, where the other tables use ——, an em dash or
		/// a colon.
		/// </summary>
		public const string STR_BOSS_HINT = "Der Boss liegt vor dir – hol ihn ein und werde Erster!";
		public const string STR_SURVIVAL_HINT = "Hier siehst du, wer gesprengt wird.";
		public const string TIT_CONGRATULATIONS = "GLÜCKWUNSCH!";
		public const string BTN_CONTINUE = "WEITER";
		public const string TIT_PAUSE = "PAUSE";
		public const string BTN_RETRY = "NOCHMAL";
		public const string BTN_QUIT = "BEENDEN";

		public const string STR_INTRO_LAPS = "Werde Erster";
		public const string STR_INTRO_TIME = "Komm rechtzeitig ins Ziel";
		/// <summary>
		/// The 3 laps of the boss intro are written into the text in every table.
		/// </summary>
		public const string STR_INTRO_BOSS = "Hol ihn in 3 Runden ein";
		public const string STR_INTRO_GOLD = "Sammle genug Münzen";
		public const string STR_INTRO_SURVIVAL = "Der Letzte wird gesprengt";

		public const string LB_ANYKEY = "Beliebige Taste zum Überspringen.";
		public const string LB_TIME = "ZEIT";
		public const string LB_LAPS = "RUNDEN";
		public const string LB_OFF_HINT = "Von der Strecke!";
		/// <summary>
		/// The key letter R is part of the hint text in each language, not filled in from a key
		/// binding.
		/// </summary>
		public const string LB_RESET_HINT = "'R' zum Zurücksetzen";
		/// <summary>
		/// Three exclamation marks are kept in every version, including the full-width ！！！ in CN.
		/// </summary>
		public const string TIT_VICTORY = "GEWONNEN!!!";
		public const string TIT_FAILURE = "VERLOREN";
		public const string LB_RESULT = "ERGEBNIS";
		public const string LB_TIME_BONUS = "Zeitbonus:";
		public const string LB_ATTACK_BONUS = "Angriffsbonus:";
		public const string LB_CHALLENGE_REWARD = "Herausforderungsprämie:";
		public const string LB_CHALLENGE_TOTAL = "Herausforderung gesamt:";
	}
}
