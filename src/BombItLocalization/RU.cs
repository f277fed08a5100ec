/*
 * Holds the Russian text for the game's interface as compile-time string constants: one for each
 * button, title, label, achievement and hint, grouped under comments that name the screen showing
 * them. The class has no state and no methods, so callers read a member such as RU.BTN_START
 * directly. Its member names match those in SE and TR, so the same member name works in whichever
 * language class a caller uses. Because the members are const, their values are copied into every
 * assembly that uses them at build time. An edited translation only shows up after those
 * assemblies are rebuilt.
 */
namespace BombItLocalization
{
    /// <summary>
    /// The class is static, so it cannot be created or changed at run time. A member added here
    /// without a matching member in SE and TR leaves the three classes with different sets of
    /// names.
    /// </summary>
    public static class RU
    {
        /// <summary>
        /// Names the language in its own language and Cyrillic script. The source file must keep a
        /// Unicode encoding, or this text and every string below would be garbled when compiled.
        /// </summary>
        public const string LB_LANGUAGE      = "Русский";
        /// <summary>
        /// The button texts are already in capital letters here; nothing in the class changes case,
        /// so an edited value has to keep its capitals.
        /// </summary>
        public const string BTN_START        = "ИГРАТЬ";
        public const string BTN_HOWTOPLAY    = "КАК ИГРАТЬ";
        public const string BTN_MOREGAMES    = "ДРУГИЕ ИГРЫ";
        public const string BTN_CUP_MATCH    = "ГОНКА";
        public const string BTN_MENU         = "ГЛАВНОЕ МЕНЮ";
        public const string TIT_DAILY_CHALLENGE = "ЕЖЕДНЕВНОЕ ЗАДАНИЕ";
        
        public const string TIT_CONTROLS     = "Управление";
        public const string LB_Player1       = "Игрок 1";
        public const string LB_Player2       = "Игрок 2";
        /// <summary>
        /// Despite ERR in the name, the text holds no error detail; it tells the player to click a
        /// control key to change it.
        /// </summary>
        public const string LB_ERR_HINT      = "Щелкни клавишу управления, чтобы сменить ее.";
        public const string LB_DRIVE         = "Вождение";
        public const string LB_DRIFT         = "Занос";
        public const string LB_USE_ITEM      = "Использовать";
        public const string LB_RESET         = "Сброс";
        public const string LB_PAUSE         = "Пауза";
        /// <summary>
        /// A shortened word whose period is part of the value, which keeps the button text short,
        /// like SBTIT_HANDLING further down.
        /// </summary>
        public const string BTN_SAVE         = "Сохран.";

        // Power-Ups

        public const string BTN_BACK    = "НАЗАД";

        public const string BTN_POWER_UPS    = "ПОДПИТКИ";
        /// <summary>
        /// The digit is the only link between each item label and the same item in SE and TR. For
        /// example, BTN_ITEM3 is a laser in all three classes, so renumbering one class alone would
        /// show another item's name.
        /// </summary>
        public const string BTN_ITEM1   = "БОМБА";
        public const string BTN_ITEM2   = "ЧЕРТ В ТАБАКЕРКЕ";
        public const string BTN_ITEM3   = "ЛАЗЕР";
        public const string BTN_ITEM4   = "ВОЛШЕБНЫЙ КОВЕР";
        public const string BTN_ITEM5   = "НЕУЯЗВИМОСТЬ";
        public const string BTN_ITEM6   = "УСКОРЕНИЕ";
        public const string BTN_ITEM7   = "РЕАКТИВНАЯ ПЕРЧАТКА";
        public const string BTN_ITEM8   = "ТУМАН";
        /// <summary>
        /// Uses the same word as the last part of TIT_DAILY_CHALLENGE, so the button and the daily
        /// title read consistently.
        /// </summary>
        public const string BTN_CHALLENGE    = "ЗАДАНИЕ";

        // MapImager

        public const string TIT_MAP1     = "Цветочное кольцо";
        /// <summary>
        /// TIT_MAP1 to TIT_MAP6 give six track titles, matched across languages by their number.
        /// TIT_MAP3, for instance, is the waterfall track in RU, SE and TR.
        /// </summary>
        public const string TIT_MAP2     = "Взрывной замок";
        public const string TIT_MAP3     = "Странный водопад";
        public const string TIT_MAP4     = "Пингвиний рай";
        public const string TIT_MAP5     = "Лыжный парк";
        public const string TIT_MAP6     = "Улетный вагон";

        // Achievement
        public const string TIT_DAILY_ATTENDANGE = "ЕЖЕДНЕВНАЯ ИГРА";
        /// <summary>
        /// This title and TIT_DAILY_ATTENDANGE above are written in capitals, unlike the day and
        /// month labels that follow.
        /// </summary>
        public const string TIT_CONTINUOUS = "НЕПРЕРЫВНЫЕ НАГРАДЫ";
        /// <summary>
        /// The day count is written inside each string, so a different count means a new text in
        /// every language class and a constant name that no longer fits.
        /// </summary>
        public const string LB_3DAYS = "3 дня";
        public const string LB_9DAYS = "9 дней";
        public const string LB_19DAYS = "19 дней";
        public const string LB_26DAYS = "26 дней";
        /// <summary>
        /// Twelve month names, one constant each, in calendar order from January to December. They
        /// are fixed text, not produced by formatting a date.
        /// </summary>
        public const string LB_January     = "Январь";
        public const string LB_February    = "Февраль";
        public const string LB_March       = "Март";
        public const string LB_April       = "Апрель";
        public const string LB_May         = "Май";
        public const string LB_June        = "Июнь";
        public const string LB_July        = "Июль";
        public const string LB_August      = "Август";
        public const string LB_September   = "Сентябрь";
        public const string LB_October     = "Октябрь";
        public const string LB_November    = "Ноябрь";
        public const string LB_December    = "Декабрь";

        public const string BTN_ACHIEVEMENT = "ДОСТИЖЕНИЯ";
        /// <summary>
        /// The trailing colon is part of the text, as it is for the result labels at the end of the
        /// class.
        /// </summary>
        public const string LB_REWARDS = "Награды:";
        public const string BTN_RECEIVE = "ПРИНЯТЬ";
        /// <summary>
        /// Each achievement has an ACH_NAME_ title and an ACH_INFO_ description with the same
        /// suffix. Swapping the prefix finds the other half of a pair, for example ACH_NAME_BombIt
        /// and ACH_INFO_BombIt.
        /// </summary>
        public const string ACH_NAME_ultimateAllGear = "Подкованный";
        public const string ACH_NAME_WelcomeToVictoryLane = "Победная серия";
        public const string ACH_NAME_FinishFirst = "Победитель";
        public const string ACH_NAME_AllParts = "Дальше некуда";
        public const string ACH_NAME_TheBigBoss = "Крутой босс";
        public const string ACH_NAME_AllDriver = "Всеядный гонщик";
        public const string ACH_NAME_ArcadeMode = "Режим аркады";
        public const string ACH_NAME_TimeMode = "Гонка на время";
        public const string ACH_NAME_GoldMode = "Гонка за деньгами";
        public const string ACH_NAME_GoodCatcher = "Великолепный старт";
        public const string ACH_NAME_BossMode = "Соревнование с боссом";
        public const string ACH_NAME_SurvivleMode = "Режим выживания";
        public const string ACH_NAME_BattleOutrunner = "Двойной обгон на заносе";
        public const string ACH_NAME_FlyingOutrunner = "Как птица";
        public const string ACH_NAME_Survivle = "Последний герой";
        public const string ACH_NAME_MagicCarpetDriver = "Укротитель ковра";
        public const string ACH_NAME_FlowerJumper = "Цветочный прыгун";
        public const string ACH_NAME_BombIt = "Ба-бах!";
        public const string ACH_INFO_ultimateAllGear = "Под завязку";
        /// <summary>
        /// The descriptions are full sentences ending in a period, while the titles above have
        /// none.
        /// </summary>
        public const string ACH_INFO_WelcomeToVictoryLane = "1-е место на всех трассах в трудном режиме.";
        public const string ACH_INFO_FinishFirst = "1-е место на всех трассах в обычном режиме.";
        public const string ACH_INFO_AllParts = "Собраны все части карта.";
        public const string ACH_INFO_TheBigBoss = "Пройдено совревнование с боссом на всех трассах.";
        public const string ACH_INFO_AllDriver = "Пройдена 1 трасса со всеми персонажами.";
        public const string ACH_INFO_ArcadeMode = "Пройден аркадный режим.";
        public const string ACH_INFO_TimeMode = "Пройден режим на время.";
        public const string ACH_INFO_GoldMode = "Пройден режим на деньги.";
        public const string ACH_INFO_GoodCatcher = "1-е место на 1-м круге в соревновании с боссом.";
        public const string ACH_INFO_BossMode = "Пройдено соревнование с боссом.";
        public const string ACH_INFO_SurvivleMode = "Пройден режим на выживание.";
        public const string ACH_INFO_BattleOutrunner = "Совершен обгон 2 гонщиков в 1 заносе.";
        public const string ACH_INFO_FlyingOutrunner = "Совершен обгон 2 гонщиков в полете.";
        public const string ACH_INFO_Survivle = "Трасса пройдена без потерь жизни.";
        public const string ACH_INFO_MagicCarpetDriver = "Совершен обгон 2 гонщиков с помощью ковра.";
        public const string ACH_INFO_FlowerJumper = "20 прыжков на цветок.";
        public const string ACH_INFO_BombIt = "10 раз разбомблены другие гонщики.";


        // SelectMode

        public const string SBTIT_CUP_INFO   = "Выбери трассу";

        // DriverSelect

        public const string SBTIT_PLAYERS    = "Игроки";
        public const string SBTIT_DIFFICULTY = "Сложность";
        /// <summary>
        /// The three difficulty buttons appear in the order easy, normal, hard here and in the
        /// other language classes.
        /// </summary>
        public const string BTN_EASY         = "ЛЕГКАЯ";
        public const string BTN_NORMAL       = "ОБЫЧНАЯ";
        public const string BTN_HARD         = "ТРУДНАЯ";
        public const string BTN_GO           = "ВПЕРЕД";
        public const string SBTIT_SELECT_VEHICLES = "Выбери машину";
        
        public const string SBTIT_SPEED      = "Скорость";
        /// <summary>
        /// Shortened with a period, like BTN_SAVE, unlike the full words for speed and weight
        /// beside it.
        /// </summary>
        public const string SBTIT_HANDLING   = "Управл.";
        public const string SBTIT_WEIGHT     = "Вес";

        // BuyItem

        public const string LB_BUY_INFO      = "Щелкни цену, чтобы купить деталь";
        /// <summary>
        /// The exclamation mark is part of the text.
        /// </summary>
        public const string LB_NO_MONEY      = "Не хватает монет!";

        // InfoMessage

        public const string STR_LAPS_HINT    = "Можно сменить управление, перейдя в меню «Как играть».";
        public const string STR_TIME_HINT    = "Используй предметы, чтобы как можно быстрее пройти трассу.";
        public const string STR_GOLD_HINT    = "Атакуй, чтобы получать монеты. А когда атакуют тебя, ты теряешь монеты.";
        public const string STR_BOSS_HINT    = "Впереди босс — обойди его и финишируй первым!";
        public const string STR_SURVIVAL_HINT = "Показывает, на кого будут сброшены бомбы.";

        // Congratulations

        public const string TIT_CONGRATULATIONS = "ПОЗДРАВЛЯЕМ!";
        public const string BTN_CONTINUE        = "ПРОДОЛЖИТЬ";

        // GamePause

        public const string TIT_PAUSE        = "ПАУЗА";
        public const string BTN_RETRY        = "СНАЧАЛА";
        public const string BTN_QUIT         = "ВЫХОД";

        // GameIntroManager

        public const string STR_INTRO_LAPS   = "Финишируй первым";
        public const string STR_INTRO_TIME   = "Уложись во время";
        /// <summary>
        /// The number of laps, 3, is part of the text.
        /// </summary>
        public const string STR_INTRO_BOSS   = "Догони за 3 круга";
        public const string STR_INTRO_GOLD   = "Собери достаточно монет";
        public const string STR_INTRO_SURVIVAL = "На последнего упадет бомба";
        public const string LB_ANYKEY        = "Нажми любую клавишу.";

        // HUD

        public const string LB_TIME          = "ВРЕМЯ";
        public const string LB_LAPS          = "КРУГ";
        public const string LB_OFF_HINT      = "Вне трассы!";
        /// <summary>
        /// The R key is named literally inside the quotation marks, so it is text and not a value
        /// filled in.
        /// </summary>
        public const string LB_RESET_HINT    = "Нажми «R» для сброса";
        
        // GameFinished

        public const string TIT_VICTORY      = "ПОБЕДА!";
        public const string TIT_FAILURE      = "ПОРАЖЕНИЕ";
        public const string LB_RESULT        = "РЕЗУЛЬТАТ";
        /// <summary>
        /// These four result labels end with a colon inside the text, like LB_REWARDS.
        /// </summary>
        public const string LB_TIME_BONUS    = "Бонус за время:";
        public const string LB_ATTACK_BONUS     = "Бонус за атаки:";
        public const string LB_CHALLENGE_REWARD = "Награда за задание:";
        public const string LB_CHALLENGE_TOTAL  = "Общий счет:";
    }
}
