/*
 * Supplies the French wording for the game's menus, control setup, power-ups, tracks, daily-play
 * rewards, months, achievements, race and vehicle setup, mode hints and result screens. The class
 * holds only public const string fields, with no methods or state, and its field names and their
 * order match CN, DE, ES and ID one for one. Every value is a compile-time constant that the
 * compiler copies into any assembly reading it, so that assembly shows an edited string only after
 * it is rebuilt.
 */
namespace BombItLocalization
{
	// French text table, with the same field names as L.
	public static class FR
	{
		/// <summary>
		/// Written in French with ç, as each table's LB_LANGUAGE names its language in that
		/// language. Accents throughout mean the file must stay in an encoding such as UTF-8 that
		/// the compiler reads back intact.
		/// </summary>
		public const string LB_LANGUAGE = "Français";
		public const string BTN_START = "JOUER";
		public const string BTN_HOWTOPLAY = "COMMENT JOUER";
		public const string BTN_MOREGAMES = "AUTRES JEUX";
		public const string BTN_CUP_MATCH = "COURSE";
		public const string BTN_MENU = "MENU PRINCIPAL";

		public const string TIT_DAILY_CHALLENGE = "DÉFI DU JOUR";

		public const string TIT_CONTROLS = "Commandes";
		/// <summary>
		/// A space separates word and number, as in the German, Spanish and Indonesian tables but
		/// not the Chinese.
		/// </summary>
		public const string LB_Player1 = "Joueur 1";
		public const string LB_Player2 = "Joueur 2";
		public const string LB_ERR_HINT = "Clique sur une commande pour la modifier.";
		public const string LB_DRIVE = "Conduire";
		public const string LB_DRIFT = "Dérapage";
		/// <summary>
		/// Apostrophes, as in l'objet, n'as and d'attaque further down, sit inside double-quoted C#
		/// literals and need no escaping.
		/// </summary>
		public const string LB_USE_ITEM = "Utiliser l'objet";
		public const string LB_RESET = "Replacer";
		public const string LB_PAUSE = "Pause";
		public const string BTN_SAVE = "Enregistrer";
		public const string BTN_BACK = "RETOUR";

		public const string BTN_POWER_UPS = "BONUS";
		/// <summary>
		/// Each BTN_ITEM number names the same power-up in all five tables: BTN_ITEM5 is
		/// invincibility and BTN_ITEM6 extra speed.
		/// </summary>
		public const string BTN_ITEM1 = "BOMBE";
		public const string BTN_ITEM2 = "DIABLE EN BOÎTE";
		public const string BTN_ITEM3 = "PISTOLET LASER";
		public const string BTN_ITEM4 = "TAPIS VOLANT";
		public const string BTN_ITEM5 = "INVINCIBILITÉ";
		public const string BTN_ITEM6 = "VITESSE EXTRA";
		public const string BTN_ITEM7 = "GANT-FUSÉE";
		public const string BTN_ITEM8 = "ÉCRAN DE FUMÉE";

		public const string BTN_CHALLENGE = "DÉFI";
		/// <summary>
		/// TIT_MAP1 to TIT_MAP6 are six track names, and each suffix carries the same track in
		/// every table; TIT_MAP6 is the cable-car track in all five.
		/// </summary>
		public const string TIT_MAP1 = "Boucle des Fleurs";
		public const string TIT_MAP2 = "Château Bombe";
		public const string TIT_MAP3 = "Cascade Bizarre";
		public const string TIT_MAP4 = "Éden des Pingouins";
		public const string TIT_MAP5 = "Super Parc de Ski";
		public const string TIT_MAP6 = "Téléphérique Fou";

		public const string TIT_DAILY_ATTENDANGE = "JEU QUOTIDIEN";
		public const string TIT_CONTINUOUS = "RÉCOMPENSES DE SÉRIE";
		/// <summary>
		/// The day counts are plain digits in the label text, so changing one means editing each
		/// language's string.
		/// </summary>
		public const string LB_3DAYS = "3 jours";
		public const string LB_9DAYS = "9 jours";
		public const string LB_19DAYS = "19 jours";
		public const string LB_26DAYS = "26 jours";

		public const string LB_January = "Janvier";
		public const string LB_February = "Février";
		public const string LB_March = "Mars";
		public const string LB_April = "Avril";
		public const string LB_May = "Mai";
		public const string LB_June = "Juin";
		public const string LB_July = "Juillet";
		public const string LB_August = "Août";
		public const string LB_September = "Septembre";
		public const string LB_October = "Octobre";
		public const string LB_November = "Novembre";
		public const string LB_December = "Décembre";

		public const string BTN_ACHIEVEMENT = "SUCCÈS";
		/// <summary>
		/// A space comes before the colon here and in the four bonus and total labels at the end,
		/// and before ! in strings such as Boum ! and Hors piste !. The German, Spanish and
		/// Indonesian tables put no space there.
		/// </summary>
		public const string LB_REWARDS = "Récompenses :";
		public const string BTN_RECEIVE = "RECEVOIR";

		/// <summary>
		/// Eighteen ACH_NAME_ fields pair with eighteen ACH_INFO_ fields by the same suffix, such
		/// as ACH_NAME_GoodCatcher with ACH_INFO_GoodCatcher, spelled identically in every table.
		/// </summary>
		public const string ACH_NAME_ultimateAllGear = "Tout équipé";
		public const string ACH_NAME_WelcomeToVictoryLane = "Allée de la victoire";
		public const string ACH_NAME_FinishFirst = "Vainqueur";
		public const string ACH_NAME_AllParts = "Gonflé à bloc";
		public const string ACH_NAME_TheBigBoss = "Le grand boss";
		public const string ACH_NAME_AllDriver = "Pilote polyvalent";
		public const string ACH_NAME_ArcadeMode = "Mode arcade";
		public const string ACH_NAME_TimeMode = "Mode chrono";
		public const string ACH_NAME_GoldMode = "Mode argent";
		public const string ACH_NAME_GoodCatcher = "Super départ";
		public const string ACH_NAME_BossMode = "Mode boss";
		public const string ACH_NAME_SurvivleMode = "Mode survie";
		public const string ACH_NAME_BattleOutrunner = "Double dérapage";
		public const string ACH_NAME_FlyingOutrunner = "Pilote volant";
		public const string ACH_NAME_Survivle = "Le survivant";
		public const string ACH_NAME_MagicCarpetDriver = "Pilote de tapis volant";
		public const string ACH_NAME_FlowerJumper = "Saute-fleur";
		public const string ACH_NAME_BombIt = "Boum !";

		public const string ACH_INFO_ultimateAllGear = "Entièrement équipé";
		/// <summary>
		/// 1er is written with plain letters after the digit, not superscript characters.
		/// </summary>
		public const string ACH_INFO_WelcomeToVictoryLane = "1er sur chaque circuit en mode difficile.";
		public const string ACH_INFO_FinishFirst = "Termine 1er sur chaque circuit en mode normal.";
		public const string ACH_INFO_AllParts = "Toutes les pièces du kart collectées.";
		public const string ACH_INFO_TheBigBoss = "Mode boss terminé sur tous les circuits.";
		public const string ACH_INFO_AllDriver = "1 circuit terminé avec chaque personnage.";
		public const string ACH_INFO_ArcadeMode = "Mode arcade terminé.";
		public const string ACH_INFO_TimeMode = "Mode chrono terminé.";
		public const string ACH_INFO_GoldMode = "Mode argent terminé.";
		public const string ACH_INFO_GoodCatcher = "1er dès le 1er tour en mode boss.";
		public const string ACH_INFO_BossMode = "Mode boss terminé.";
		public const string ACH_INFO_SurvivleMode = "Mode survie terminé.";
		public const string ACH_INFO_BattleOutrunner = "2 pilotes dépassés en 1 dérapage.";
		public const string ACH_INFO_FlyingOutrunner = "2 pilotes dépassés en vol.";
		public const string ACH_INFO_Survivle = "Circuit terminé sans perdre de vie.";
		public const string ACH_INFO_MagicCarpetDriver = "2 pilotes dépassés avec un tapis volant.";
		/// <summary>
		/// The 20 and 10 here, and the 2 in the overtaking lines above, are literal text that each
		/// language repeats.
		/// </summary>
		public const string ACH_INFO_FlowerJumper = "Sauté 20x sur la fleur.";
		public const string ACH_INFO_BombIt = "Les autres bombardés 10x.";

		public const string SBTIT_CUP_INFO = "Choisis un circuit";
		public const string SBTIT_PLAYERS = "Joueurs";
		public const string SBTIT_DIFFICULTY = "Difficulté";
		public const string BTN_EASY = "FACILE";
		public const string BTN_NORMAL = "NORMAL";
		public const string BTN_HARD = "DIFFICILE";
		public const string BTN_GO = "PARTEZ";

		public const string SBTIT_SELECT_VEHICLES = "Choisis ton véhicule";
		public const string SBTIT_SPEED = "Vitesse";
		public const string SBTIT_HANDLING = "Maniabilité";
		public const string SBTIT_WEIGHT = "Poids";
		public const string LB_BUY_INFO = "Clique sur le prix pour acheter cette pièce.";
		public const string LB_NO_MONEY = "Tu n'as pas assez de pièces.";

		public const string STR_LAPS_HINT = "Tu peux modifier les commandes dans le menu Comment jouer.";
		public const string STR_TIME_HINT = "Utilise des objets pour finir le circuit le plus vite possible.";
		public const string STR_GOLD_HINT = "Attaque pour gagner des pièces. Tu en perds quand on t'attaque.";
		/// <summary>
		/// An em dash with no spaces around it breaks this sentence; the German table uses a spaced
		/// en dash and the Spanish a colon.
		/// </summary>
		public const string STR_BOSS_HINT = "Le boss est devant toi—rattrape-le et finis premier !";
		public const string STR_SURVIVAL_HINT = "Ceci indique qui va être bombardé.";
		public const string TIT_CONGRATULATIONS = "FÉLICITATIONS !";
		public const string BTN_CONTINUE = "CONTINUER";
		public const string TIT_PAUSE = "PAUSE";
		public const string BTN_RETRY = "REJOUER";
		public const string BTN_QUIT = "QUITTER";

		public const string STR_INTRO_LAPS = "Finis 1er";
		public const string STR_INTRO_TIME = "Finis dans les temps";
		/// <summary>
		/// The 3 laps of the boss intro are fixed in the text of every table.
		/// </summary>
		public const string STR_INTRO_BOSS = "Rattrape-le en 3 tours";
		public const string STR_INTRO_GOLD = "Ramasse assez de pièces";
		public const string STR_INTRO_SURVIVAL = "Le dernier sera bombardé";

		public const string LB_ANYKEY = "Appuie sur une touche pour passer.";
		public const string LB_TIME = "TEMPS";
		public const string LB_LAPS = "TOURS";
		public const string LB_OFF_HINT = "Hors piste !";
		/// <summary>
		/// The key letter 'R' is part of the hint text in each language, not supplied from a key
		/// binding.
		/// </summary>
		public const string LB_RESET_HINT = "Appuie sur 'R' pour te replacer";
		/// <summary>
		/// Three exclamation marks follow a space here, and every table keeps three in its victory
		/// title.
		/// </summary>
		public const string TIT_VICTORY = "GAGNÉ !!!";
		public const string TIT_FAILURE = "PERDU";
		public const string LB_RESULT = "RÉSULTAT";
		public const string LB_TIME_BONUS = "Bonus de temps :";
		public const string LB_ATTACK_BONUS = "Bonus d'attaque :";
		public const string LB_CHALLENGE_REWARD = "Récompense du défi :";
		public const string LB_CHALLENGE_TOTAL = "Total du défi :";
	}
}
