/*
 * Gives the game's Italian interface text as compile-time string constants, grouped by screen:
 * menus, control setup, power-ups, track names, daily rewards, months, achievements, race setup,
 * mode hints and results. The static class IT holds no state and runs no code. NL and PL in the
 * same namespace declare the same names in the same order, so one identifier picks the matching
 * text in any of the three. Because each member is public const, C# copies the literal into every
 * compiled use, so an edited string reaches another assembly only once that assembly is rebuilt.
 */
namespace BombItLocalization
{
	/// <summary>
	/// Static, so it is never instantiated; its values are read as IT.NAME, and the compiler
	/// substitutes the literal at each such use.
	/// </summary>
	public static class IT
	{
		// Language
		public const string LB_LANGUAGE = "Italiano";
		
		// Menu Strings
		public const string BTN_START = "AVVIA GIOCO";
		public const string BTN_HOWTOPLAY = "COME GIOCARE";
		public const string BTN_MOREGAMES = "ALTRI GIOCHI";
		public const string BTN_CUP_MATCH = "CORSA";
		public const string BTN_MENU = "MENU PRINCIPALE";
		public const string TIT_DAILY_CHALLENGE = "SFIDA GIORNALIERA";

		
		/// <summary>
		/// Control-setup screen text: a label for each of two players, an instruction to click a
		/// control button to change it, and one label for each action: drive, drift, use item,
		/// reset and pause.
		/// </summary>
		public const string TIT_CONTROLS = "Comandi";
		public const string LB_Player1 = "Giocatore1";
		public const string LB_Player2 = "Giocatore2";
		public const string LB_ERR_HINT = "Clicca un pulsante di comando per cambiarlo.";
		public const string LB_DRIVE = "Guida";
		public const string LB_DRIFT = "Sbandata";
		public const string LB_USE_ITEM = "Usa oggetto";
		public const string LB_RESET = "Azzera";
		public const string LB_PAUSE = "Pausa";
		public const string BTN_SAVE = "Salva";
		
		public const string BTN_BACK = "INDIETRO";
		public const string BTN_POWER_UPS = "POTENZIAMENTI";
		/// <summary>
		/// Power-ups are told apart only by the digit in BTN_ITEM1 to BTN_ITEM8, and the same digit
		/// names the same power-up in NL and PL, so swapping two values here would make Italian
		/// show a different item from the other languages.
		/// </summary>
		public const string BTN_ITEM1 = "BOMBA";
		public const string BTN_ITEM2 = "PUPAZZO A MOLLA";
		public const string BTN_ITEM3 = "PISTOLA LASER";
		public const string BTN_ITEM4 = "TAPPETO MAGICO";
		/// <summary>
		/// These two captions contain an accented capital, so the file must stay in an encoding the
		/// compiler reads as intended, or the compiled string carries other characters.
		/// </summary>
		public const string BTN_ITEM5 = "INVINCIBILITÀ";
		public const string BTN_ITEM6 = "VELOCITÀ EXTRA";
		public const string BTN_ITEM7 = "GUANTO RAZZO";
		public const string BTN_ITEM8 = "CORTINA FUMOGENA";
		
		public const string BTN_CHALLENGE = "SFIDA";

		public const string TIT_MAP1 = "Linea circuito fiorito";
		public const string TIT_MAP2 = "Castello bomba";
		public const string TIT_MAP3 = "Cascata bizzarra";
		public const string TIT_MAP4 = "Eden dei pinguini";
		public const string TIT_MAP5 = "Super parco sciistico";
		public const string TIT_MAP6 = "Funivia folle";
		   
		/// <summary>
		/// Daily-play reward text. The day counts 3, 9, 19 and 26 are literal text, not numbers
		/// formatted in, so a label changes only when its string is edited; the 19- and 26-day
		/// labels use the short form gg.
		/// </summary>
		public const string TIT_DAILY_ATTENDANGE = "GIOCO GIORNALIERO";
		public const string TIT_CONTINUOUS = "PREMI CONTINUI";
		public const string LB_3DAYS = "3 giorni";
		public const string LB_9DAYS = "9 giorni";
		public const string LB_19DAYS = "19 gg";
		public const string LB_26DAYS = "26 gg";
		
		public const string LB_January = "Gennaio";
		public const string LB_February = "Febbraio";
		public const string LB_March = "Marzo";
		public const string LB_April = "Aprile";
		public const string LB_May = "Maggio";
		public const string LB_June = "Giugno";
		public const string LB_July = "Luglio";
		public const string LB_August = "Agosto";
		public const string LB_September = "Settembre";
		public const string LB_October = "Ottobre";
		public const string LB_November = "Novembre";
		public const string LB_December = "Dicembre";
		
		/// <summary>
		/// Each achievement has an ACH_NAME_ title and an ACH_INFO_ description with the same
		/// suffix, eighteen of each, and that suffix is the only thing pairing them.
		/// </summary>
		public const string BTN_ACHIEVEMENT = "RICOMPENSE";
		public const string LB_REWARDS = "Premi:";
		public const string BTN_RECEIVE = "RICEVI";
		public const string ACH_NAME_ultimateAllGear = "In quarta";
		public const string ACH_NAME_WelcomeToVictoryLane = "Corsia della vittoria";
		public const string ACH_NAME_FinishFirst = "Vincitore";
		public const string ACH_NAME_AllParts = "Trucchi del mestiere";
		public const string ACH_NAME_TheBigBoss = "Il grande capo";
		public const string ACH_NAME_AllDriver = "A tutta birra";
		public const string ACH_NAME_ArcadeMode = "Modalità Arcade";
		public const string ACH_NAME_TimeMode = "Modalità Tempo";
		public const string ACH_NAME_GoldMode = "Modalità Soldi";
		public const string ACH_NAME_GoodCatcher = "Ottimo inizio";
		public const string ACH_NAME_BossMode = "Modalità Boss";
		public const string ACH_NAME_SurvivleMode = "Modalità Sopravvivenza";
		public const string ACH_NAME_BattleOutrunner = "Danni doppia sbandata";
		public const string ACH_NAME_FlyingOutrunner = "Scheggia";
		public const string ACH_NAME_Survivle = "Il superstite";
		public const string ACH_NAME_MagicCarpetDriver = "Pilota di tappeto magico";
		public const string ACH_NAME_FlowerJumper = "Salta-fiori";
		public const string ACH_NAME_BombIt = "Pataboom!";
		public const string ACH_INFO_ultimateAllGear = "Pieno e strapieno";
		public const string ACH_INFO_WelcomeToVictoryLane = "Finito 1° su ogni pista in modalità Difficile.";
		public const string ACH_INFO_FinishFirst = "Finisci 1° su ogni pista in modalità Normale.";
		public const string ACH_INFO_AllParts = "Raccolta ogni parte del kart.";
		public const string ACH_INFO_TheBigBoss = "Finita la modalità Boss su tutte le piste.";
		public const string ACH_INFO_AllDriver = "Finita 1 pista con ogni personaggio.";
		public const string ACH_INFO_ArcadeMode = "Finita la modalità Arcade.";
		public const string ACH_INFO_TimeMode = "Finita la modalità Tempo.";
		public const string ACH_INFO_GoldMode = "Finita la modalità Soldi.";
		public const string ACH_INFO_GoodCatcher = "Finito 1° al 1° giro in modalità Boss.";
		public const string ACH_INFO_BossMode = "Finita la modalità Boss.";
		public const string ACH_INFO_SurvivleMode = "Finita la modalità Sopravvivenza.";
		public const string ACH_INFO_BattleOutrunner = "Sorpassati 2 piloti in 1 sbandata.";
		public const string ACH_INFO_FlyingOutrunner = "Superati 2 piloti in volo.";
		public const string ACH_INFO_Survivle = "Finita una pista senza perdere vite.";
		public const string ACH_INFO_MagicCarpetDriver = "Sorpassati 2 piloti con un tappeto magico.";
		/// <summary>
		/// The counts 20 and 10 in these two descriptions are written into the text, not filled in
		/// from a value.
		/// </summary>
		public const string ACH_INFO_FlowerJumper = "Saltato sul fiore 20x.";
		public const string ACH_INFO_BombIt = "Bombardati gli altri 10x.";
		
		/// <summary>
		/// Race setup screen: track choice, player count and difficulty; BTN_HARD holds the
		/// shortened caption DIFF.
		/// </summary>
		public const string SBTIT_CUP_INFO = "Seleziona una pista";
		public const string SBTIT_PLAYERS = "Giocatori";
		public const string SBTIT_DIFFICULTY = "Difficoltà";
		public const string BTN_EASY = "FACILE";
		public const string BTN_NORMAL = "NORMALE";
		public const string BTN_HARD = "DIFF.";
		public const string BTN_GO = "VAI";
		
		public const string SBTIT_SELECT_VEHICLES = "Scegli il tuo veicolo";
		public const string SBTIT_SPEED = "Velocità";
		public const string SBTIT_HANDLING = "Tenuta";
		public const string SBTIT_WEIGHT = "Peso";
		public const string LB_BUY_INFO = "Clicca prezzo per comprare parte.";
		public const string LB_NO_MONEY = "Monete insufficienti.";
		
		/// <summary>
		/// One hint per race mode: laps, time, gold, boss and survival. The laps hint names the How
		/// to Play menu in its own words rather than using BTN_HOWTOPLAY, so renaming that button
		/// does not change this sentence.
		/// </summary>
		public const string STR_LAPS_HINT = "Puoi cambiare i comandi nel menu Come giocare.";
		public const string STR_TIME_HINT = "Usa gli oggetti per completare la pista il prima possibile.";
		public const string STR_GOLD_HINT = "Attacca per guadagnare monete. Perdi monete durante gli attacchi.";
		public const string STR_BOSS_HINT = "Il boss è davanti: raggiungilo per finire primo!";
		public const string STR_SURVIVAL_HINT = "Mostra chi verrà bombardato.";
		
		public const string TIT_CONGRATULATIONS = "CONGRATULAZIONI!";
		public const string BTN_CONTINUE = "CONTINUA";
		
		public const string TIT_PAUSE = "IN PAUSA";
		public const string BTN_RETRY = "RIPROVA";
		public const string BTN_QUIT = "ESCI";
		
		/// <summary>
		/// Intro lines for the same five modes as the hints, in a different order; the three laps
		/// in the boss intro are literal text.
		/// </summary>
		public const string STR_INTRO_LAPS = "Finisci 1°";
		public const string STR_INTRO_TIME = "Finisci entro il tempo";
		public const string STR_INTRO_BOSS = "Recupera in 3 giri";
		public const string STR_INTRO_GOLD = "Raccogli abbastanza monete";
		public const string STR_INTRO_SURVIVAL = "L'ultimo sarà bombardato";
		public const string LB_ANYKEY = "Premi un tasto per saltare.";
		
		public const string LB_TIME = "TEMPO";
		public const string LB_LAPS = "GIRI";
		
		public const string LB_OFF_HINT = "Fuori pista!";
		/// <summary>
		/// The R key is written into the text, so this hint stays the same whatever key the
		/// controls screen binds to reset.
		/// </summary>
		public const string LB_RESET_HINT = "Premi 'R' per azzerare";
		
		/// <summary>
		/// Result screen text; the bonus, reward and total labels end in a colon that is part of
		/// each string.
		/// </summary>
		public const string TIT_VICTORY = "HAI VINTO!!!";
		public const string TIT_FAILURE = "HAI PERSO";
		public const string LB_RESULT = "RISULTATO";
		public const string LB_TIME_BONUS = "Bonus tempo:";
		public const string LB_ATTACK_BONUS = "Bonus attacco:";
		public const string LB_CHALLENGE_REWARD = "Ricompensa sfida:";
		public const string LB_CHALLENGE_TOTAL = "Totale sfida:";

	}
}
