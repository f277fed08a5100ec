/*
 * Supplies the Spanish wording for the game's menus, control setup, power-ups, tracks, daily-play
 * rewards, months, achievements, race and vehicle setup, mode hints and result screens. The class
 * has only public const string fields, with no methods or state, and declares the same names in
 * the same order as CN, DE, FR and ID. Each value is a compile-time constant copied into any
 * assembly that reads it, so such an assembly must be rebuilt before an edited string appears
 * there.
 */
namespace BombItLocalization
{
	// Spanish text table, with the same field names as L.
	public static class ES
	{
		/// <summary>
		/// Accented letters, ñ, ü and the inverted marks ¡ appear throughout, so the file must stay
		/// in an encoding such as UTF-8 that keeps these characters intact.
		/// </summary>
		public const string LB_LANGUAGE = "Español";
		public const string BTN_START = "INICIAR JUEGO";
		public const string BTN_HOWTOPLAY = "CÓMO JUGAR";
		public const string BTN_MOREGAMES = "MÁS JUEGOS";
		public const string BTN_CUP_MATCH = "CARRERA";
		public const string BTN_MENU = "MENÚ PRINCIPAL";

		/// <summary>
		/// Spanish titles run well past the Chinese ones: DESAFÍO DIARIO is 14 characters against 4
		/// in CN, and any fixed-width display has to allow for that.
		/// </summary>
		public const string TIT_DAILY_CHALLENGE = "DESAFÍO DIARIO";

		public const string TIT_CONTROLS = "Controles";
		/// <summary>
		/// A space separates word and number, as in the German, French and Indonesian tables but
		/// not the Chinese.
		/// </summary>
		public const string LB_Player1 = "Jugador 1";
		public const string LB_Player2 = "Jugador 2";
		public const string LB_ERR_HINT = "Haz clic en un botón de control para cambiarlo.";
		public const string LB_DRIVE = "Conducir";
		public const string LB_DRIFT = "Derrapar";
		public const string LB_USE_ITEM = "Usar objeto";
		public const string LB_RESET = "Reiniciar";
		public const string LB_PAUSE = "Pausa";
		public const string BTN_SAVE = "Guardar";
		public const string BTN_BACK = "ATRÁS";

		public const string BTN_POWER_UPS = "POTENCIADORES";
		/// <summary>
		/// Each BTN_ITEM number names the same power-up in all five tables: BTN_ITEM8 is the smoke
		/// screen and BTN_ITEM7 the glove rocket.
		/// </summary>
		public const string BTN_ITEM1 = "BOMBA";
		public const string BTN_ITEM2 = "CAJA SORPRESA";
		public const string BTN_ITEM3 = "PISTOLA LÁSER";
		public const string BTN_ITEM4 = "ALFOMBRA MÁGICA";
		public const string BTN_ITEM5 = "INVENCIBILIDAD";
		public const string BTN_ITEM6 = "VELOCIDAD EXTRA";
		public const string BTN_ITEM7 = "COHETE GUANTE";
		public const string BTN_ITEM8 = "CORTINA DE HUMO";

		public const string BTN_CHALLENGE = "DESAFÍO";
		/// <summary>
		/// TIT_MAP1 to TIT_MAP6 hold six track names, and each suffix carries the same track in
		/// every table; TIT_MAP1 is the flower track in all five.
		/// </summary>
		public const string TIT_MAP1 = "Circuito de las Flores";
		public const string TIT_MAP2 = "Castillo Bomba";
		public const string TIT_MAP3 = "Cascada Extraña";
		public const string TIT_MAP4 = "Edén Pingüino";
		public const string TIT_MAP5 = "Súper Parque de Esquí";
		public const string TIT_MAP6 = "Teleférico Loco";

		public const string TIT_DAILY_ATTENDANGE = "JUEGO DIARIO";
		public const string TIT_CONTINUOUS = "PREMIOS CONSECUTIVOS";
		/// <summary>
		/// The day counts are literal digits inside each label, so a change to a count means
		/// editing every language's string.
		/// </summary>
		public const string LB_3DAYS = "3 días";
		public const string LB_9DAYS = "9 días";
		public const string LB_19DAYS = "19 días";
		public const string LB_26DAYS = "26 días";

		public const string LB_January = "Enero";
		public const string LB_February = "Febrero";
		public const string LB_March = "Marzo";
		public const string LB_April = "Abril";
		public const string LB_May = "Mayo";
		public const string LB_June = "Junio";
		public const string LB_July = "Julio";
		public const string LB_August = "Agosto";
		public const string LB_September = "Septiembre";
		public const string LB_October = "Octubre";
		public const string LB_November = "Noviembre";
		public const string LB_December = "Diciembre";

		public const string BTN_ACHIEVEMENT = "LOGROS";
		/// <summary>
		/// The colon follows the word with no space, as in the bonus and total labels at the end.
		/// </summary>
		public const string LB_REWARDS = "Recompensas:";
		public const string BTN_RECEIVE = "RECIBIR";

		/// <summary>
		/// Eighteen ACH_NAME_ fields pair with eighteen ACH_INFO_ fields by identical suffix, such
		/// as ACH_NAME_Survivle with ACH_INFO_Survivle.
		/// </summary>
		public const string ACH_NAME_ultimateAllGear = "Bien equipado";
		public const string ACH_NAME_WelcomeToVictoryLane = "Vía de la victoria";
		public const string ACH_NAME_FinishFirst = "Ganador";
		public const string ACH_NAME_AllParts = "Tuneado";
		public const string ACH_NAME_TheBigBoss = "El gran jefe";
		public const string ACH_NAME_AllDriver = "Piloto todoterreno";
		public const string ACH_NAME_ArcadeMode = "Modo arcade";
		public const string ACH_NAME_TimeMode = "Modo tiempo";
		public const string ACH_NAME_GoldMode = "Modo dinero";
		public const string ACH_NAME_GoodCatcher = "Gran salida";
		public const string ACH_NAME_BossMode = "Modo jefe";
		public const string ACH_NAME_SurvivleMode = "Modo supervivencia";
		public const string ACH_NAME_BattleOutrunner = "Doble derrape letal";
		public const string ACH_NAME_FlyingOutrunner = "Vuelo veloz";
		public const string ACH_NAME_Survivle = "El superviviente";
		public const string ACH_NAME_MagicCarpetDriver = "Piloto de alfombra mágica";
		public const string ACH_NAME_FlowerJumper = "Saltaflores";
		public const string ACH_NAME_BombIt = "¡Bomba va!";

		public const string ACH_INFO_ultimateAllGear = "Totalmente equipado";
		/// <summary>
		/// 1.º uses the masculine ordinal indicator º, and 1.ª below uses the feminine ª. Both are
		/// letters in their own right, not a degree sign or a superscript.
		/// </summary>
		public const string ACH_INFO_WelcomeToVictoryLane = "Terminaste 1.º en todas las pistas en modo difícil.";
		public const string ACH_INFO_FinishFirst = "Termina 1.º en todas las pistas en modo normal.";
		public const string ACH_INFO_AllParts = "Reuniste todas las piezas del kart.";
		public const string ACH_INFO_TheBigBoss = "Terminaste el modo jefe en todas las pistas.";
		public const string ACH_INFO_AllDriver = "Terminaste 1 pista con cada personaje.";
		public const string ACH_INFO_ArcadeMode = "Terminaste el modo arcade.";
		public const string ACH_INFO_TimeMode = "Terminaste el modo tiempo.";
		public const string ACH_INFO_GoldMode = "Terminaste el modo dinero.";
		public const string ACH_INFO_GoodCatcher = "Llegaste 1.º en la 1.ª vuelta en modo jefe.";
		public const string ACH_INFO_BossMode = "Terminaste el modo jefe.";
		public const string ACH_INFO_SurvivleMode = "Terminaste el modo supervivencia.";
		public const string ACH_INFO_BattleOutrunner = "Adelantaste a 2 pilotos en 1 derrape.";
		public const string ACH_INFO_FlyingOutrunner = "Adelantaste a 2 pilotos volando.";
		public const string ACH_INFO_Survivle = "Terminaste una pista sin perder ninguna vida.";
		public const string ACH_INFO_MagicCarpetDriver = "Adelantaste a 2 pilotos con una alfombra mágica.";
		/// <summary>
		/// The 20 and 10 here, and the 2 in the overtaking lines above, are literal text in every
		/// language.
		/// </summary>
		public const string ACH_INFO_FlowerJumper = "Saltaste sobre la flor 20 veces.";
		public const string ACH_INFO_BombIt = "Bombardeaste a otros 10 veces.";

		public const string SBTIT_CUP_INFO = "Elige una pista";
		public const string SBTIT_PLAYERS = "Jugadores";
		public const string SBTIT_DIFFICULTY = "Dificultad";
		public const string BTN_EASY = "FÁCIL";
		public const string BTN_NORMAL = "NORMAL";
		public const string BTN_HARD = "DIFÍCIL";
		/// <summary>
		/// The opening ¡ is part of the string, and so are the marks in ¡FELICIDADES! and ¡¡¡HAS
		/// GANADO!!!, where three openers match three closers.
		/// </summary>
		public const string BTN_GO = "¡YA!";

		public const string SBTIT_SELECT_VEHICLES = "Elige tu vehículo";
		public const string SBTIT_SPEED = "Velocidad";
		public const string SBTIT_HANDLING = "Manejo";
		public const string SBTIT_WEIGHT = "Peso";
		public const string LB_BUY_INFO = "Haz clic en el precio para comprar esta pieza.";
		public const string LB_NO_MONEY = "No tienes suficientes monedas.";

		public const string STR_LAPS_HINT = "Puedes cambiar los controles en el menú Cómo jugar.";
		public const string STR_TIME_HINT = "Usa objetos para completar la pista lo más rápido posible.";
		public const string STR_GOLD_HINT = "Ataca para ganar monedas. Perderás monedas si te atacan.";
		/// <summary>
		/// A colon breaks this sentence where the other tables use a dash.
		/// </summary>
		public const string STR_BOSS_HINT = "El jefe va por delante: ¡alcánzalo y llega primero!";
		public const string STR_SURVIVAL_HINT = "Aquí ves a quién le toca la bomba.";
		public const string TIT_CONGRATULATIONS = "¡FELICIDADES!";
		public const string BTN_CONTINUE = "CONTINUAR";
		public const string TIT_PAUSE = "PAUSA";
		public const string BTN_RETRY = "REINTENTAR";
		public const string BTN_QUIT = "SALIR";

		public const string STR_INTRO_LAPS = "Llega 1.º";
		public const string STR_INTRO_TIME = "Llega a tiempo";
		/// <summary>
		/// The 3 laps are written into the text, as in every other table.
		/// </summary>
		public const string STR_INTRO_BOSS = "Alcánzalo en 3 vueltas";
		public const string STR_INTRO_GOLD = "Reúne suficientes monedas";
		public const string STR_INTRO_SURVIVAL = "El último recibirá la bomba";

		public const string LB_ANYKEY = "Pulsa cualquier tecla para saltar.";
		public const string LB_TIME = "TIEMPO";
		public const string LB_LAPS = "VUELTAS";
		public const string LB_OFF_HINT = "¡Fuera de pista!";
		/// <summary>
		/// The key letter 'R' is fixed in the hint text; single quotes need no escaping in a C#
		/// double-quoted literal.
		/// </summary>
		public const string LB_RESET_HINT = "Pulsa 'R' para reiniciar";
		public const string TIT_VICTORY = "¡¡¡HAS GANADO!!!";
		public const string TIT_FAILURE = "HAS PERDIDO";
		public const string LB_RESULT = "RESULTADO";
		public const string LB_TIME_BONUS = "Bonificación de tiempo:";
		public const string LB_ATTACK_BONUS = "Bonificación de ataque:";
		public const string LB_CHALLENGE_REWARD = "Recompensa del desafío:";
		public const string LB_CHALLENGE_TOTAL = "Total del desafío:";
	}
}
