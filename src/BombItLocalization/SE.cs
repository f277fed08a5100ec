/*
 * Provides the Swedish text for the same interface as constant strings, using the member names
 * found in RU and TR so that each name gives the matching Swedish wording. The class has no state
 * and no methods; callers read members such as SE.BTN_MENU directly. Because const values are
 * copied into the assemblies that use them when those are built, changing a translation takes
 * effect only after they are rebuilt.
 */
namespace BombItLocalization
{
    /// <summary>
    /// Static and made up only of public const strings. Adding a member here without the same name
    /// in RU and TR makes the language classes differ.
    /// </summary>
    public static class SE
    {
        /// <summary>
        /// The language name is written in Swedish. Letters such as å, ä and ö in this and later
        /// strings need the source file to stay in a Unicode encoding.
        /// </summary>
        public const string LB_LANGUAGE      = "Svenska";
        /// <summary>
        /// Button texts are stored in capitals, and no case conversion happens here, so edits must
        /// keep the capitals.
        /// </summary>
        public const string BTN_START        = "STARTA SPEL";
        public const string BTN_HOWTOPLAY    = "SÅ SPELAR DU";
        public const string BTN_MOREGAMES    = "FLER SPEL";
        public const string BTN_CUP_MATCH    = "RACING";
        public const string BTN_MENU         = "HUVUDMENY";
        public const string TIT_DAILY_CHALLENGE = "DAGENS UTMANING";
        
        public const string TIT_CONTROLS     = "Kontroller";
        public const string LB_Player1       = "Spelare 1";
        public const string LB_Player2       = "Spelare 2";
        /// <summary>
        /// The text asks the player to click a key control to change it; despite ERR in its name,
        /// it carries no error detail.
        /// </summary>
        public const string LB_ERR_HINT      = "Klicka på en knappkontroll för att ändra den.";
        public const string LB_DRIVE         = "Köra";
        public const string LB_DRIFT         = "Sladda";
        public const string LB_USE_ITEM      = "Använda föremål";
        /// <summary>
        /// A shortened word with a period inside the value, like SBTIT_HANDLING in RU, which keeps
        /// the label short.
        /// </summary>
        public const string LB_RESET         = "Nollst.";
        public const string LB_PAUSE         = "Pausa";
        public const string BTN_SAVE         = "Spara";

        // Power-Ups

        public const string BTN_BACK    = "TILLBAKA";

        public const string BTN_POWER_UPS    = "KRAFTFÖREMÅL";
        /// <summary>
        /// The item number ties each label to the same item in RU and TR. BTN_ITEM4, for example,
        /// is a flying carpet in all three, so the numbers must not be reordered in one class
        /// alone.
        /// </summary>
        public const string BTN_ITEM1   = "BOMB";
        public const string BTN_ITEM2   = "JOKER";
        public const string BTN_ITEM3   = "LASERPISTOL";
        public const string BTN_ITEM4   = "FLYGANDE MATTA";
        public const string BTN_ITEM5   = "OÖVERVINNLIGHET";
        public const string BTN_ITEM6   = "EXTRA FART";
        public const string BTN_ITEM7   = "RAKETHANDSKE";
        public const string BTN_ITEM8   = "RÖKRIDÅ";
        /// <summary>
        /// The same word ends TIT_DAILY_CHALLENGE, so the button and the daily title match.
        /// </summary>
        public const string BTN_CHALLENGE    = "UTMANING";

        // MapImager

        public const string TIT_MAP1     = "Blomsterloop";
        /// <summary>
        /// Six track titles, TIT_MAP1 to TIT_MAP6, paired with the other languages by number;
        /// TIT_MAP2 is the bomb castle in each.
        /// </summary>
        public const string TIT_MAP2     = "Bombslott";
        public const string TIT_MAP3     = "Bisarrt vattenfall";
        public const string TIT_MAP4     = "Pingvinparadis";
        public const string TIT_MAP5     = "Superskidpark";
        public const string TIT_MAP6     = "Galen spårvagn";

        // Achievement
        public const string TIT_DAILY_ATTENDANGE = "DAGLIGT SPEL";
        /// <summary>
        /// Written in capitals like TIT_DAILY_ATTENDANGE above, unlike the day and month labels
        /// below.
        /// </summary>
        public const string TIT_CONTINUOUS = "PRISER FÖR UTHÅLLIGHET";
        /// <summary>
        /// Each day count is written into its string; changing a count needs new text in every
        /// language class.
        /// </summary>
        public const string LB_3DAYS = "3 dagar";
        public const string LB_9DAYS = "9 dagar";
        public const string LB_19DAYS = "19 dagar";
        public const string LB_26DAYS = "26 dagar";
        /// <summary>
        /// Twelve month names in calendar order, one constant each, kept as fixed text and not
        /// formatted from a date.
        /// </summary>
        public const string LB_January     = "Januari";
        public const string LB_February    = "Februari";
        public const string LB_March       = "Mars";
        public const string LB_April       = "April";
        public const string LB_May         = "Maj";
        public const string LB_June        = "Juni";
        public const string LB_July        = "Juli";
        public const string LB_August      = "Augusti";
        public const string LB_September   = "September";
        public const string LB_October     = "Oktober";
        public const string LB_November    = "November";
        public const string LB_December    = "December";
        
        public const string BTN_ACHIEVEMENT = "UTMÄRKELSER";
        /// <summary>
        /// The colon after the word is part of the value.
        /// </summary>
        public const string LB_REWARDS = "Priser:";
        public const string BTN_RECEIVE = "TA EMOT";
        /// <summary>
        /// Achievements come in pairs sharing a suffix: ACH_NAME_ holds the title and ACH_INFO_ the
        /// description. ACH_NAME_FlowerJumper, for example, goes with ACH_INFO_FlowerJumper.
        /// </summary>
        public const string ACH_NAME_ultimateAllGear = "Fullutrustad";
        public const string ACH_NAME_WelcomeToVictoryLane = "Segertåg";
        public const string ACH_NAME_FinishFirst = "Vinnare";
        public const string ACH_NAME_AllParts = "Maxpimpad";
        public const string ACH_NAME_TheBigBoss = "Storboss";
        public const string ACH_NAME_AllDriver = "Mästerlig förare";
        public const string ACH_NAME_ArcadeMode = "Arkadläge";
        public const string ACH_NAME_TimeMode = "Tidsläge";
        public const string ACH_NAME_GoldMode = "Myntläge";
        public const string ACH_NAME_GoodCatcher = "Jättebra start";
        public const string ACH_NAME_BossMode = "Bossläge";
        public const string ACH_NAME_SurvivleMode = "Överlevnadsläge";
        public const string ACH_NAME_BattleOutrunner = "Dubbel sladdskada";
        public const string ACH_NAME_FlyingOutrunner = "Snabb flygare";
        public const string ACH_NAME_Survivle = "Överlevare";
        public const string ACH_NAME_MagicCarpetDriver = "Flygande matta-förare";
        public const string ACH_NAME_FlowerJumper = "Blomhoppare";
        public const string ACH_NAME_BombIt = "Sprängare";
        public const string ACH_INFO_ultimateAllGear = "Fullt lager";
        /// <summary>
        /// Descriptions are sentences ending in a period; the titles above have none.
        /// </summary>
        public const string ACH_INFO_WelcomeToVictoryLane = "Kom etta på varje bana i svårt läge.";
        public const string ACH_INFO_FinishFirst = "Kom etta på varje bana i normalt läge.";
        public const string ACH_INFO_AllParts = "Samlade ihop alla delar av bilen.";
        public const string ACH_INFO_TheBigBoss = "Slutförde bossläget på alla banorna.";
        public const string ACH_INFO_AllDriver = "Slutförde en bana med varje karaktär.";
        public const string ACH_INFO_ArcadeMode = "Slutförde arkadläget.";
        public const string ACH_INFO_TimeMode = "Slutförde tidsläget.";
        public const string ACH_INFO_GoldMode = "Slutförde myntläget.";
        public const string ACH_INFO_GoodCatcher = "Slutade etta på första varvet i bossläget.";
        public const string ACH_INFO_BossMode = "Slutförde bossläget.";
        public const string ACH_INFO_SurvivleMode = "Slutförde överlevnadsläget.";
        public const string ACH_INFO_BattleOutrunner = "Körde om två förare med en sladdning.";
        public const string ACH_INFO_FlyingOutrunner = "Körde om två förare flygandes.";
        public const string ACH_INFO_Survivle = "Slutförde en bana utan att förlora något liv.";
        public const string ACH_INFO_MagicCarpetDriver = "Körde om två förare med en flygande matta.";
        public const string ACH_INFO_FlowerJumper = "Hoppade på blomman 20 gånger.";
        /// <summary>
        /// The count of ten is written as a word here, while ACH_INFO_FlowerJumper uses the digits
        /// 20.
        /// </summary>
        public const string ACH_INFO_BombIt = "Bombade andra tio gånger.";

        // SelectMode

        public const string SBTIT_CUP_INFO   = "Välj bana";

        // DriverSelect

        public const string SBTIT_PLAYERS    = "Spelare";
        public const string SBTIT_DIFFICULTY = "Svårighet";
        /// <summary>
        /// The difficulty buttons run easy, normal, hard, the same order as in RU and TR.
        /// </summary>
        public const string BTN_EASY         = "LÄTT";
        public const string BTN_NORMAL       = "NORMAL";
        public const string BTN_HARD         = "SVÅR";
        public const string BTN_GO           = "KÖR";
        public const string SBTIT_SELECT_VEHICLES = "Välj fordon";

        public const string SBTIT_SPEED      = "Fart";
        /// <summary>
        /// A full word here, where RU shortens the same label.
        /// </summary>
        public const string SBTIT_HANDLING   = "Styrning";
        public const string SBTIT_WEIGHT     = "Vikt";

        // BuyItem

        public const string LB_BUY_INFO      = "Klicka på priset för att köpa.";
        /// <summary>
        /// A complete sentence ending in a period.
        /// </summary>
        public const string LB_NO_MONEY      = "Du har inte tillräckligt med mynt.";

        // InfoMessage

        public const string STR_LAPS_HINT    = "Du kan ändra kontrollerna på Så spelar du-menyn.";
        public const string STR_TIME_HINT    = "Ta hjälp av föremål för att klara banan så fort som möjligt.";
        public const string STR_GOLD_HINT    = "Attackera för att tjäna ihop mynt. Du förlorar mynt när du blir attackerad.";
        /// <summary>
        /// The dash is a Unicode character inside the text.
        /// </summary>
        public const string STR_BOSS_HINT    = "Bossen ligger framför dig – ge järnet och bli försten i mål!";
        public const string STR_SURVIVAL_HINT = "Här visas vem som kommer att bli bombad.";

        // Congratulations

        public const string TIT_CONGRATULATIONS = "GRATTIS!";
        public const string BTN_CONTINUE        = "FORTSÄTT";

        // GamePause

        public const string TIT_PAUSE        = "PAUSAT";
        public const string BTN_RETRY        = "NYTT FÖRSÖK";
        public const string BTN_QUIT         = "AVSLUTA";

        // GameIntroManager

        public const string STR_INTRO_LAPS   = "Kom etta";
        public const string STR_INTRO_TIME   = "Kör i mål inom tiden";
        /// <summary>
        /// The number of laps is written as the word for three, so it is text and not a value
        /// filled in.
        /// </summary>
        public const string STR_INTRO_BOSS   = "Kom ikapp på tre varv";
        public const string STR_INTRO_GOLD   = "Samla ihop mynt";
        public const string STR_INTRO_SURVIVAL = "Sisten blir bombad";
        public const string LB_ANYKEY        = "Hoppa över med valfri tangent.";

        // HUD

        public const string LB_TIME          = "TID";
        public const string LB_LAPS          = "VARV";
        public const string LB_OFF_HINT      = "Utanför banan!";
        /// <summary>
        /// The R key is named literally in the text.
        /// </summary>
        public const string LB_RESET_HINT    = "Tryck R för nollställning";
        
        // GameFinished

        public const string TIT_VICTORY      = "DU VANN!";
        public const string TIT_FAILURE      = "DU FÖRLORADE";
        public const string LB_RESULT        = "RESULTAT";
        /// <summary>
        /// These four result labels end with a colon inside the text, like LB_REWARDS.
        /// </summary>
        public const string LB_TIME_BONUS    = "Tidsbonus:";
        public const string LB_ATTACK_BONUS     = "Attackbonus:";
        public const string LB_CHALLENGE_REWARD = "Utmaningsbelöning:";
        public const string LB_CHALLENGE_TOTAL  = "Totalt för utmaningen:";
    }
}
