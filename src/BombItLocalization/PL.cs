/*
 * Gives the game's Polish interface text as string constants, with the same names, grouping and
 * order as IT and NL, so one identifier picks the matching text in all three. The static class PL
 * has no state and runs nothing; it only names literals. Each member is public const, so its value
 * is copied into every compiled use, and a string edited here shows up in another assembly only
 * after that assembly is rebuilt.
 */
namespace BombItLocalization
{
	/// <summary>
	/// Static, so never instantiated; values are read as PL.NAME.
	/// </summary>
	public static class PL
	{
		// Language
		public const string LB_LANGUAGE = "Polski";
		
		// Menu Strings
		public const string BTN_START = "START";
		/// <summary>
		/// Many strings in this file use Polish letters such as Ć, Ę and Ł, so the source must stay
		/// in an encoding the compiler reads as intended, or those strings compile with other
		/// characters.
		/// </summary>
		public const string BTN_HOWTOPLAY = "JAK GRAĆ";
		public const string BTN_MOREGAMES = "WIĘCEJ GIER";
		public const string BTN_CUP_MATCH = "WYŚCIG";
		public const string BTN_MENU = "MENU GŁÓWNE";
		public const string TIT_DAILY_CHALLENGE = "ZADANIE DZIENNE";

		
		public const string TIT_CONTROLS = "Sterowanie";
		public const string LB_Player1 = "Gracz 1";
		public const string LB_Player2 = "Gracz 2";
		/// <summary>
		/// An instruction telling the player to click a control key to change it.
		/// </summary>
		public const string LB_ERR_HINT = "Kliknij klawisz sterowania, aby go zmienić.";
		public const string LB_DRIVE = "Kieruj";
		public const string LB_DRIFT = "Driftuj";
		public const string LB_USE_ITEM = "Użyj przedmiotu";
		public const string LB_RESET = "Resetuj";
		public const string LB_PAUSE = "Pauza";
		public const string BTN_SAVE = "Zapisz";
		
		public const string BTN_BACK = "POWRÓT";
		public const string BTN_POWER_UPS = "DOPALACZE";
		/// <summary>
		/// Power-up captions BTN_ITEM1 to BTN_ITEM8 match IT and NL digit by digit; moving an item
		/// to another digit here would make Polish show a different power-up from the other
		/// languages.
		/// </summary>
		public const string BTN_ITEM1 = "BOMBA";
		public const string BTN_ITEM2 = "PAJACYK Z PUDEŁKA";
		public const string BTN_ITEM3 = "PISTOLET LASEROWY";
		public const string BTN_ITEM4 = "LATAJĄCY DYWAN";
		public const string BTN_ITEM5 = "NIEZNISZCZALNOŚĆ";
		public const string BTN_ITEM6 = "DODATKOWA PRĘDKOŚĆ";
		public const string BTN_ITEM7 = "BOKSERSKA RAKIETA";
		public const string BTN_ITEM8 = "ZASŁONA DYMNA";
		
		public const string BTN_CHALLENGE = "ZADANIE";

		public const string TIT_MAP1 = "Kwiatowa pętla";
		public const string TIT_MAP2 = "Bombowy zamek";
		public const string TIT_MAP3 = "Dziwaczny wodospad";
		public const string TIT_MAP4 = "Pingwini raj";
		public const string TIT_MAP5 = "Wspaniały park narciarski";
		public const string TIT_MAP6 = "Szalona kolejka linowa";
		   
		/// <summary>
		/// Daily-play labels with their day counts as literal text, not numbers formatted in.
		/// </summary>
		public const string TIT_DAILY_ATTENDANGE = "GRA DZIENNA";
		public const string TIT_CONTINUOUS = "CIĄGŁE NAGRODY";
		public const string LB_3DAYS = "3 dni";
		public const string LB_9DAYS = "9 dni";
		public const string LB_19DAYS = "19 dni";
		public const string LB_26DAYS = "26 dni";
		
		public const string LB_January = "Styczeń";
		public const string LB_February = "Luty";
		public const string LB_March = "Marzec";
		public const string LB_April = "Kwiecień";
		public const string LB_May = "Maj";
		public const string LB_June = "Czerwiec";
		public const string LB_July = "Lipiec";
		public const string LB_August = "Sierpień";
		public const string LB_September = "Wrzesień";
		public const string LB_October = "Październik";
		public const string LB_November = "Listopad";
		public const string LB_December = "Grudzień";
		
		/// <summary>
		/// Achievement texts pair an ACH_NAME_ title with an ACH_INFO_ description through a shared
		/// suffix, eighteen of each; the two lists must keep the same suffixes for every title to
		/// have a description.
		/// </summary>
		public const string BTN_ACHIEVEMENT = "TROFEA";
		public const string LB_REWARDS = "Nagrody:";
		public const string BTN_RECEIVE = "OTRZYMAJ";
		public const string ACH_NAME_ultimateAllGear = "Wyposażony";
		public const string ACH_NAME_WelcomeToVictoryLane = "Zwycięski tor";
		public const string ACH_NAME_FinishFirst = "Zwycięzca";
		public const string ACH_NAME_AllParts = "Ozdobiony";
		public const string ACH_NAME_TheBigBoss = "Wielki boss";
		public const string ACH_NAME_AllDriver = "Kierowca wszystkiego";
		public const string ACH_NAME_ArcadeMode = "Tryb zręcznościowy";
		public const string ACH_NAME_TimeMode = "Tryb czasowy";
		public const string ACH_NAME_GoldMode = "Tryb ekonomiczny";
		public const string ACH_NAME_GoodCatcher = "Doskonały początek";
		public const string ACH_NAME_BossMode = "Tryb bossa";
		public const string ACH_NAME_SurvivleMode = "Tryb przetrwania";
		public const string ACH_NAME_BattleOutrunner = "Szkody podwójnego driftu";
		public const string ACH_NAME_FlyingOutrunner = "Szybki lotnik";
		public const string ACH_NAME_Survivle = "Ocalony";
		public const string ACH_NAME_MagicCarpetDriver = "Pilot latającego dywanu";
		public const string ACH_NAME_FlowerJumper = "Kwiatowy skoczek";
		public const string ACH_NAME_BombIt = "Wysadź to";
		public const string ACH_INFO_ultimateAllGear = "W pełni wyposażony";
		public const string ACH_INFO_WelcomeToVictoryLane = "Zdobyto 1. miejsce na każdym torze trybu trudnego.";
		public const string ACH_INFO_FinishFirst = "Zdobyto 1. miejsce na każdym torze tr. normalnego";
		public const string ACH_INFO_AllParts = "Zdobyto każdą część gokarta.";
		public const string ACH_INFO_TheBigBoss = "Ukończono tryb bossa na wszystkich torach.";
		public const string ACH_INFO_AllDriver = "Ukończono 1 tor każdą postacią.";
		public const string ACH_INFO_ArcadeMode = "Ukończono tryb przygodowy.";
		public const string ACH_INFO_TimeMode = "Ukończono tryb czasowy.";
		public const string ACH_INFO_GoldMode = "Ukończono tryb ekonomiczny.";
		public const string ACH_INFO_GoodCatcher = "Zdobyto 1. miejsce na 1. okrążeniu w trybie bossa.";
		public const string ACH_INFO_BossMode = "Ukończono tryb bossa.";
		public const string ACH_INFO_SurvivleMode = "Ukończono tryb przetrwanie.";
		public const string ACH_INFO_BattleOutrunner = "Wyprzedzono 2 rywali w jednym drifcie.";
		public const string ACH_INFO_FlyingOutrunner = "Wyprzedzono 2 rywali podczas fazy lotu.";
		public const string ACH_INFO_Survivle = "Ukończono tor bez utraty życia.";
		public const string ACH_INFO_MagicCarpetDriver = "Wyprzedzono 2 zawodników latającym dywanem.";
		/// <summary>
		/// The counts 20 and 10 here are part of the sentences, not inserted from a value.
		/// </summary>
		public const string ACH_INFO_FlowerJumper = "Wykonano 20 skoków na kwiatek.";
		public const string ACH_INFO_BombIt = "Wysadzono innych 10 razy.";
		
		public const string SBTIT_CUP_INFO = "Wybierz trasę";
		public const string SBTIT_PLAYERS = "Gracze";
		public const string SBTIT_DIFFICULTY = "Trudność";
		public const string BTN_EASY = "ŁATWA";
		public const string BTN_NORMAL = "NORMALNA";
		public const string BTN_HARD = "TRUDNA";
		public const string BTN_GO = "NAPRZÓD";
		
		public const string SBTIT_SELECT_VEHICLES = "Wybierz pojazd";
		public const string SBTIT_SPEED = "Szybkość";
		/// <summary>
		/// The handling heading is shortened to Kierow., keeping its abbreviation point in the
		/// string.
		/// </summary>
		public const string SBTIT_HANDLING = "Kierow.";
		public const string SBTIT_WEIGHT = "Waga";
		public const string LB_BUY_INFO = "Kliknij cenę, aby kupić tę część.";
		public const string LB_NO_MONEY = "Masz za mało monet.";
		
		/// <summary>
		/// The menu name sits inside typographic quotation marks, which are not the ASCII double
		/// quote and so need no escaping in a C# literal. It does not reuse BTN_HOWTOPLAY, so
		/// renaming that button leaves this hint as it is.
		/// </summary>
		public const string STR_LAPS_HINT = "Możesz zmienić klawisze sterowania w menu „Jak grać”.";
		public const string STR_TIME_HINT = "Użyj przedmiotów, aby jak najszybciej ukończyć tor.";
		public const string STR_GOLD_HINT = "Zaatakuj, by zdobyć monety. Gdy Cię zaatakują, stracisz monety.";
		/// <summary>
		/// The dash in this hint is a typographic dash, not a hyphen, and is stored as written.
		/// </summary>
		public const string STR_BOSS_HINT = "Boss jest przed Tobą – dogoń go i skończ pierwszy!";
		public const string STR_SURVIVAL_HINT = "Pokazuje, kto zostanie wysadzony.";
		
		public const string TIT_CONGRATULATIONS = "GRATULACJE!";
		public const string BTN_CONTINUE = "KONTYNUUJ";
		
		public const string TIT_PAUSE = "PAUZA";
		public const string BTN_RETRY = "JESZCZE RAZ";
		public const string BTN_QUIT = "ZAKOŃCZ";
		
		public const string STR_INTRO_LAPS = "Skończ na 1. miejscu";
		public const string STR_INTRO_TIME = "Dojedź na czas";
		/// <summary>
		/// Mode intro lines; the three laps in the boss intro are fixed text.
		/// </summary>
		public const string STR_INTRO_BOSS = "Dogoń podczas 3 okrążeń";
		public const string STR_INTRO_GOLD = "Zbierz dość monet";
		public const string STR_INTRO_SURVIVAL = "Ostatni zostanie wysadzony";
		public const string LB_ANYKEY = "Wciśnij klawisz, by pominąć.";
		
		public const string LB_TIME = "CZAS";
		/// <summary>
		/// The laps heading is shortened to OKRĄŻ., with the point kept in the string.
		/// </summary>
		public const string LB_LAPS = "OKRĄŻ.";
		
		public const string LB_OFF_HINT = "Poza torem!";
		/// <summary>
		/// The R key is written into the text, so it stays the same whatever key reset is bound to.
		/// </summary>
		public const string LB_RESET_HINT = "Wciśnij R, by zresetować";
		
		public const string TIT_VICTORY = "ZWYCIĘSTWO!!!";
		public const string TIT_FAILURE = "PORAŻKA";
		public const string LB_RESULT = "WYNIK";
		/// <summary>
		/// Bonus, reward and total labels end in a colon held inside each string.
		/// </summary>
		public const string LB_TIME_BONUS = "Bonus za czas:";
		public const string LB_ATTACK_BONUS = "Bonus za atak:";
		public const string LB_CHALLENGE_REWARD = "Nagroda za zadanie:";
		public const string LB_CHALLENGE_TOTAL = "Łącznie za zadanie:";

	}
}
