/*
 * Holds Brazilian Portuguese display text as compile-time string constants, grouped by screen. The
 * groups are the main menu, controls, power-ups, track names, daily attendance, achievements, race
 * setup, the kart shop, mode hints and intros, pause and results. The field names double as keys:
 * World passes "STR_INTRO_LAPS", "LB_OFF_HINT" and "TIT_VICTORY" as label keys, and fields with
 * those names exist here. Because the values are const, any code that names a field directly
 * embeds the text when it is compiled. A change here needs that code rebuilt.
 */
namespace BombItLocalization
{
	// Brazilian Portuguese text table, with the same field names as L.
	public static class BR
	{
		/// <summary>
		/// The language's own name, written in Portuguese.
		/// </summary>
		public const string LB_LANGUAGE = "Português (Brasil)";
		public const string BTN_START = "INICIAR JOGO";
		public const string BTN_HOWTOPLAY = "COMO JOGAR";
		public const string BTN_MOREGAMES = "MAIS JOGOS";
		public const string BTN_CUP_MATCH = "CORRIDA";
		public const string BTN_MENU = "MENU PRINCIPAL";

		public const string TIT_DAILY_CHALLENGE = "DESAFIO DIÁRIO";

		/// <summary>
		/// This group holds the controls screen: player captions, action names, save and back, plus
		/// the hint on changing a binding.
		/// </summary>
		public const string TIT_CONTROLS = "Controles";
		public const string LB_Player1 = "Jogador 1";
		public const string LB_Player2 = "Jogador 2";
		public const string LB_ERR_HINT = "Clique em um botão de controle para alterá-lo.";
		public const string LB_DRIVE = "Dirigir";
		public const string LB_DRIFT = "Derrapar";
		public const string LB_USE_ITEM = "Usar item";
		public const string LB_RESET = "Reiniciar";
		public const string LB_PAUSE = "Pausar";
		public const string BTN_SAVE = "Salvar";
		public const string BTN_BACK = "VOLTAR";

		/// <summary>
		/// The item names are tied to their numbers, ITEM1 to ITEM8. Reordering them renames items
		/// in place.
		/// </summary>
		public const string BTN_POWER_UPS = "POWER-UPS";
		public const string BTN_ITEM1 = "BOMBA";
		public const string BTN_ITEM2 = "CAIXA SURPRESA";
		public const string BTN_ITEM3 = "ARMA LASER";
		public const string BTN_ITEM4 = "TAPETE MÁGICO";
		public const string BTN_ITEM5 = "INVENCIBILIDADE";
		public const string BTN_ITEM6 = "VELOCIDADE EXTRA";
		public const string BTN_ITEM7 = "FOGUETE LUVA";
		public const string BTN_ITEM8 = "CORTINA DE FUMAÇA";

		public const string BTN_CHALLENGE = "DESAFIO";
		/// <summary>
		/// These are the six track titles, numbered 1 to 6.
		/// </summary>
		public const string TIT_MAP1 = "Circuito das Flores";
		public const string TIT_MAP2 = "Castelo Bomba";
		public const string TIT_MAP3 = "Cachoeira Bizarra";
		public const string TIT_MAP4 = "Éden dos Pinguins";
		public const string TIT_MAP5 = "Super Parque de Esqui";
		public const string TIT_MAP6 = "Bondinho Maluco";

		/// <summary>
		/// This group holds daily attendance. The day labels mark streaks of 3, 9, 19 and 26 days.
		/// </summary>
		public const string TIT_DAILY_ATTENDANGE = "JOGO DIÁRIO";
		public const string TIT_CONTINUOUS = "PRÊMIOS CONSECUTIVOS";
		public const string LB_3DAYS = "3 dias";
		public const string LB_9DAYS = "9 dias";
		public const string LB_19DAYS = "19 dias";
		public const string LB_26DAYS = "26 dias";

		/// <summary>
		/// These are full month names, keyed by the English month name.
		/// </summary>
		public const string LB_January = "Janeiro";
		public const string LB_February = "Fevereiro";
		public const string LB_March = "Março";
		public const string LB_April = "Abril";
		public const string LB_May = "Maio";
		public const string LB_June = "Junho";
		public const string LB_July = "Julho";
		public const string LB_August = "Agosto";
		public const string LB_September = "Setembro";
		public const string LB_October = "Outubro";
		public const string LB_November = "Novembro";
		public const string LB_December = "Dezembro";

		public const string BTN_ACHIEVEMENT = "CONQUISTAS";
		public const string LB_REWARDS = "Recompensas:";
		public const string BTN_RECEIVE = "RECEBER";

		/// <summary>
		/// Achievement names and their descriptions pair by the suffix after ACH_NAME_ and
		/// ACH_INFO_. A new achievement needs both fields, spelled the same way.
		/// </summary>
		public const string ACH_NAME_ultimateAllGear = "Equipado";
		public const string ACH_NAME_WelcomeToVictoryLane = "Pista da Vitória";
		public const string ACH_NAME_FinishFirst = "Vencedor";
		public const string ACH_NAME_AllParts = "Turbinado";
		public const string ACH_NAME_TheBigBoss = "O Grande Chefão";
		public const string ACH_NAME_AllDriver = "Piloto Completo";
		public const string ACH_NAME_ArcadeMode = "Modo Arcade";
		public const string ACH_NAME_TimeMode = "Modo Tempo";
		public const string ACH_NAME_GoldMode = "Modo Dinheiro";
		public const string ACH_NAME_GoodCatcher = "Ótima Largada";
		public const string ACH_NAME_BossMode = "Modo Chefão";
		public const string ACH_NAME_SurvivleMode = "Modo Sobrevivência";
		public const string ACH_NAME_BattleOutrunner = "Derrapagem Dupla";
		public const string ACH_NAME_FlyingOutrunner = "Voo Veloz";
		public const string ACH_NAME_Survivle = "O Sobrevivente";
		public const string ACH_NAME_MagicCarpetDriver = "Piloto de Tapete Mágico";
		public const string ACH_NAME_FlowerJumper = "Pula-Flor";
		public const string ACH_NAME_BombIt = "Bomba Neles";

		/// <summary>
		/// These are the descriptions, in the same order as the names above.
		/// </summary>
		public const string ACH_INFO_ultimateAllGear = "Totalmente equipado";
		public const string ACH_INFO_WelcomeToVictoryLane = "Terminou em 1º em todas as pistas no modo difícil.";
		public const string ACH_INFO_FinishFirst = "Termine em 1º em todas as pistas no modo normal.";
		public const string ACH_INFO_AllParts = "Coletou todas as peças do kart.";
		public const string ACH_INFO_TheBigBoss = "Terminou o modo chefão em todas as pistas.";
		public const string ACH_INFO_AllDriver = "Terminou 1 pista com cada personagem.";
		public const string ACH_INFO_ArcadeMode = "Terminou o modo arcade.";
		public const string ACH_INFO_TimeMode = "Terminou o modo tempo.";
		public const string ACH_INFO_GoldMode = "Terminou o modo dinheiro.";
		public const string ACH_INFO_GoodCatcher = "Ficou em 1º na 1ª volta no modo chefão.";
		public const string ACH_INFO_BossMode = "Terminou o modo chefão.";
		public const string ACH_INFO_SurvivleMode = "Terminou o modo sobrevivência.";
		public const string ACH_INFO_BattleOutrunner = "Ultrapassou 2 pilotos em 1 derrapagem.";
		public const string ACH_INFO_FlyingOutrunner = "Ultrapassou 2 pilotos enquanto voava.";
		public const string ACH_INFO_Survivle = "Terminou uma pista sem perder nenhuma vida.";
		public const string ACH_INFO_MagicCarpetDriver = "Ultrapassou 2 pilotos com um tapete mágico.";
		public const string ACH_INFO_FlowerJumper = "Pulou na flor 20x.";
		public const string ACH_INFO_BombIt = "Bombardeou os outros 10x.";

		/// <summary>
		/// This group holds race setup: track choice, player count, difficulty and start.
		/// </summary>
		public const string SBTIT_CUP_INFO = "Escolha uma pista";
		public const string SBTIT_PLAYERS = "Jogadores";
		public const string SBTIT_DIFFICULTY = "Dificuldade";
		public const string BTN_EASY = "FÁCIL";
		public const string BTN_NORMAL = "NORMAL";
		public const string BTN_HARD = "DIFÍCIL";
		public const string BTN_GO = "JÁ";

		/// <summary>
		/// This group holds vehicle choice, its three stats, and the buying hint and lack-of-coins
		/// hint.
		/// </summary>
		public const string SBTIT_SELECT_VEHICLES = "Escolha seu veículo";
		public const string SBTIT_SPEED = "Velocidade";
		public const string SBTIT_HANDLING = "Controle";
		public const string SBTIT_WEIGHT = "Peso";
		public const string LB_BUY_INFO = "Clique no preço para comprar esta peça.";
		public const string LB_NO_MONEY = "Você não tem moedas suficientes.";

		/// <summary>
		/// These are the per-mode tips for laps, time, gold, boss and survival, one for each intro
		/// below.
		/// </summary>
		public const string STR_LAPS_HINT = "Você pode alterar os controles no menu Como Jogar.";
		public const string STR_TIME_HINT = "Use itens para completar a pista o mais rápido possível.";
		public const string STR_GOLD_HINT = "Ataque para ganhar moedas. Você perde moedas quando é atacado.";
		public const string STR_BOSS_HINT = "O chefão está à sua frente—alcance-o e termine em primeiro!";
		public const string STR_SURVIVAL_HINT = "Aqui você vê quem vai ser bombardeado.";
		public const string TIT_CONGRATULATIONS = "PARABÉNS!";
		public const string BTN_CONTINUE = "CONTINUAR";
		public const string TIT_PAUSE = "PAUSADO";
		public const string BTN_RETRY = "TENTAR DE NOVO";
		public const string BTN_QUIT = "SAIR";

		/// <summary>
		/// The mode intro lines. World starts both the intro card and the pause menu's mode label
		/// on STR_INTRO_LAPS.
		/// </summary>
		public const string STR_INTRO_LAPS = "Termine em 1º";
		public const string STR_INTRO_TIME = "Termine no tempo";
		public const string STR_INTRO_BOSS = "Alcance-o em 3 voltas";
		public const string STR_INTRO_GOLD = "Junte moedas suficientes";
		public const string STR_INTRO_SURVIVAL = "O último será bombardeado";

		/// <summary>
		/// This is in-race text: the skip prompt, the time and laps captions, and the off-track and
		/// reset hints.
		/// </summary>
		public const string LB_ANYKEY = "Pressione qualquer tecla para pular.";
		public const string LB_TIME = "TEMPO";
		public const string LB_LAPS = "VOLTAS";
		/// <summary>
		/// This is the key World gives the off-track label of each wrong-way hint.
		/// </summary>
		public const string LB_OFF_HINT = "Fora da pista!";
		/// <summary>
		/// The key letter is written into the text itself.
		/// </summary>
		public const string LB_RESET_HINT = "Pressione 'R' para reiniciar";
		/// <summary>
		/// This is the key World gives each result banner's label.
		/// </summary>
		public const string TIT_VICTORY = "VOCÊ VENCEU!!!";
		public const string TIT_FAILURE = "VOCÊ PERDEU";
		public const string LB_RESULT = "RESULTADO";
		/// <summary>
		/// These captions mirror the results labels txtTimeBonus, txtAttackBonus and
		/// txtChallengeReward, plus a total.
		/// </summary>
		public const string LB_TIME_BONUS = "Bônus de tempo:";
		public const string LB_ATTACK_BONUS = "Bônus de ataque:";
		public const string LB_CHALLENGE_REWARD = "Prêmio do desafio:";
		public const string LB_CHALLENGE_TOTAL = "Total do desafio:";
	}
}
