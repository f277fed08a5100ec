/*
 * Supplies the Turkish text for the interface as constant strings, under the same member names as
 * RU and SE, so each name gives the Turkish wording. The class keeps no state and has no methods;
 * callers read members such as TR.BTN_QUIT directly. The values are const, so every assembly that
 * uses them gets a copy when it is built. An edited translation appears only after those
 * assemblies are rebuilt.
 */
namespace BombItLocalization
{
    /// <summary>
    /// Static, holding only public const strings. A member added here but not to RU and SE leaves
    /// the language classes with different names.
    /// </summary>
    public static class TR
    {
        /// <summary>
        /// The language name is written in Turkish. Letters such as ç, ş, ğ and the dotted İ need
        /// the source file to stay in a Unicode encoding.
        /// </summary>
        public const string LB_LANGUAGE      = "Türkçe";
        public const string BTN_START        = "OYUNU BAŞLAT";
        public const string BTN_HOWTOPLAY    = "NASIL OYNANIR";
        /// <summary>
        /// The capitals are written out with the Turkish dotted İ, as in DİĞER, which a
        /// culture-neutral uppercase of lowercase text would not give; the text must therefore keep
        /// its stored capitals.
        /// </summary>
        public const string BTN_MOREGAMES    = "DİĞER OYUNLAR";
        public const string BTN_CUP_MATCH    = "YARIŞ";
        public const string BTN_MENU         = "ANA MENÜ";
        public const string TIT_DAILY_CHALLENGE = "GÜNLÜK GÖREV";
        
        public const string TIT_CONTROLS     = "Kontroller";
        /// <summary>
        /// The ordinal comes first as "1.", so the player number sits before the word, unlike in RU
        /// and SE.
        /// </summary>
        public const string LB_Player1       = "1. Oyuncu";
        public const string LB_Player2       = "2. Oyuncu";
        /// <summary>
        /// The text tells the player to click a control button to change it; despite ERR in the
        /// name, it holds no error detail.
        /// </summary>
        public const string LB_ERR_HINT      = "Değiştirmek için bir kontrol düğmesine tıkla.";
        public const string LB_DRIVE         = "Sür";
        public const string LB_DRIFT         = "Kayma";
        public const string LB_USE_ITEM      = "Öğeyi Kullan";
        public const string LB_RESET         = "Sıfırla";
        public const string LB_PAUSE         = "Duraklat";
        public const string BTN_SAVE         = "Kaydet";

        // Power-Ups

        public const string BTN_BACK    = "GERİ";

        public const string BTN_POWER_UPS    = "GÜÇLENDİRİCİLER";
        /// <summary>
        /// Each item number links the label to the same item in RU and SE. BTN_ITEM6, for example,
        /// is extra speed in all three, so one class must not be renumbered alone.
        /// </summary>
        public const string BTN_ITEM1   = "BOMBALA";
        public const string BTN_ITEM2   = "SÜRPRİZ KUTUSU";
        public const string BTN_ITEM3   = "LAZER SİLAHI";
        public const string BTN_ITEM4   = "SİHİRLİ HALI";
        public const string BTN_ITEM5   = "YENİLMEZLİK";
        public const string BTN_ITEM6   = "EKSTRA HIZ";
        public const string BTN_ITEM7   = "ELDİVEN ROKETİ";
        public const string BTN_ITEM8   = "DUMAN EKRANI";
        /// <summary>
        /// The same word closes TIT_DAILY_CHALLENGE, so the button and the daily title agree.
        /// </summary>
        public const string BTN_CHALLENGE    = "GÖREV";

        // MapImager

        public const string TIT_MAP1     = "Çiçek Döngüsü Hattı";
        /// <summary>
        /// TIT_MAP1 to TIT_MAP6 name six tracks matched across languages by number; TIT_MAP4 is the
        /// penguin track in each.
        /// </summary>
        public const string TIT_MAP2     = "Bomba Kalesi";
        public const string TIT_MAP3     = "Tuhaf Şelale";
        public const string TIT_MAP4     = "Penguen Eden";
        public const string TIT_MAP5     = "Süper Kayak Parkı";
        public const string TIT_MAP6     = "Çılgın Tramvay";

        // Achievement
        public const string TIT_DAILY_ATTENDANGE = "GÜNLÜK OYUN";
        /// <summary>
        /// Written in capitals like TIT_DAILY_ATTENDANGE, unlike the day and month labels that
        /// follow.
        /// </summary>
        public const string TIT_CONTINUOUS = "DEVAM ÖDÜLLERİ";
        /// <summary>
        /// Each string carries its own day count, so a changed count needs new text in every
        /// language class.
        /// </summary>
        public const string LB_3DAYS = "3 gün";
        public const string LB_9DAYS = "9 gün";
        public const string LB_19DAYS = "19 gün";
        public const string LB_26DAYS = "26 gün";
        /// <summary>
        /// Twelve month names, January to December, each a fixed constant rather than text
        /// formatted from a date.
        /// </summary>
        public const string LB_January     = "Ocak";
        public const string LB_February    = "Şubat";
        public const string LB_March       = "Mart";
        public const string LB_April       = "Nisan";
        public const string LB_May         = "Mayıs";
        public const string LB_June        = "Haziran";
        public const string LB_July        = "Temmuz";
        public const string LB_August      = "Ağustos";
        public const string LB_September   = "Eylül";
        public const string LB_October     = "Ekim";
        public const string LB_November    = "Kasım";
        public const string LB_December    = "Aralık";
        
        public const string BTN_ACHIEVEMENT = "BAŞARILAR";
        /// <summary>
        /// The colon is part of the value.
        /// </summary>
        public const string LB_REWARDS = "Ödüller:";
        public const string BTN_RECEIVE = "AL";
        /// <summary>
        /// Each ACH_NAME_ title pairs with the ACH_INFO_ description that has the same suffix. For
        /// example, ACH_NAME_Survivle goes with ACH_INFO_Survivle.
        /// </summary>
        public const string ACH_NAME_ultimateAllGear = "Vites Yükseldi";
        public const string ACH_NAME_WelcomeToVictoryLane = "Zafer Şeridi";
        public const string ACH_NAME_FinishFirst = "Kazanan";
        public const string ACH_NAME_AllParts = "Süslendi";
        public const string ACH_NAME_TheBigBoss = "Büyük Patron";
        public const string ACH_NAME_AllDriver = "Her Şey Sürücü";
        public const string ACH_NAME_ArcadeMode = "Atari Modu";
        public const string ACH_NAME_TimeMode = "Zaman Modu";
        public const string ACH_NAME_GoldMode = "Para Modu";
        public const string ACH_NAME_GoodCatcher = "Harika Başlangıç";
        public const string ACH_NAME_BossMode = "Patron Modu";
        public const string ACH_NAME_SurvivleMode = "Hayatta Kalma Modu";
        public const string ACH_NAME_BattleOutrunner = "Çifte Kayma Hasarı";
        public const string ACH_NAME_FlyingOutrunner = "Hızlı Pilot";
        public const string ACH_NAME_Survivle = "Hayatta Kalan Cengaver";
        public const string ACH_NAME_MagicCarpetDriver = "Sihirli Halı Sürücüsü";
        public const string ACH_NAME_FlowerJumper = "Çiçekli Tulum";
        public const string ACH_NAME_BombIt = "Bombala";
        public const string ACH_INFO_ultimateAllGear = "Tamamen Stoklanmış";
        /// <summary>
        /// The descriptions are sentences ending in a period, unlike the titles above.
        /// </summary>
        public const string ACH_INFO_WelcomeToVictoryLane = "Tüm pistler zor modda 1. sırada bitirildi.";
        public const string ACH_INFO_FinishFirst = "Tüm pistler normal modda 1. sırada bitirildi.";
        public const string ACH_INFO_AllParts = "Yarış arabasının tüm parçaları toplandı.";
        public const string ACH_INFO_TheBigBoss = "Patron modu tüm pistlerde bitirildi.";
        public const string ACH_INFO_AllDriver = "Tüm karakterlerle 1 pist bitirildi.";
        public const string ACH_INFO_ArcadeMode = "Atari modu bitirildi.";
        public const string ACH_INFO_TimeMode = "Zaman modu bitirildi.";
        public const string ACH_INFO_GoldMode = "Para modu bitirildi.";
        public const string ACH_INFO_GoodCatcher = "Patron modunda 1. turda 1. gelindi.";
        public const string ACH_INFO_BossMode = "Patron modu bitirildi.";
        public const string ACH_INFO_SurvivleMode = "Hayatta kalma modu bitirildi.";
        /// <summary>
        /// The counts of racers and drifts are digits inside the text.
        /// </summary>
        public const string ACH_INFO_BattleOutrunner = "1 kaymayla 2 yarışçı geçildi.";
        public const string ACH_INFO_FlyingOutrunner = "Uçarken 2 yarışçı geçildi.";
        public const string ACH_INFO_Survivle = "Bir pist hiç can kaybetmeden bitirildi.";
        public const string ACH_INFO_MagicCarpetDriver = "Sihirli halıyla 2 yarışçı geçildi.";
        public const string ACH_INFO_FlowerJumper = "20 defa çiçeğin üzerine zıplandı.";
        public const string ACH_INFO_BombIt = "Diğerleri 10 defa bombalandı.";

        // SelectMode

        public const string SBTIT_CUP_INFO   = "Bir Pist Seç";

        // DriverSelect

        public const string SBTIT_PLAYERS    = "Oyuncular";
        public const string SBTIT_DIFFICULTY = "Zorluk";
        /// <summary>
        /// Easy, normal and hard follow the same order as in RU and SE.
        /// </summary>
        public const string BTN_EASY         = "KOLAY";
        public const string BTN_NORMAL       = "NORMAL";
        public const string BTN_HARD         = "ZOR";
        public const string BTN_GO           = "GİT";
        public const string SBTIT_SELECT_VEHICLES = "Aracını Seç";
        
        public const string SBTIT_SPEED      = "Hız";
        /// <summary>
        /// A short single word, the same length class as the speed and weight labels around it.
        /// </summary>
        public const string SBTIT_HANDLING   = "Tutuş";
        public const string SBTIT_WEIGHT     = "Ağırlık";

        // BuyItem

        public const string LB_BUY_INFO      = "Bu parçayı almak için fiyata tıkla.";
        public const string LB_NO_MONEY      = "Yeterli altının yok.";

        // InfoMessage

        public const string STR_LAPS_HINT    = "Nasıl Oynanır menüsünden kontrolleri değiştirebilirsin.";
        public const string STR_TIME_HINT    = "Pisti en kısa sürede tamamlamak için öğeleri kullan.";
        public const string STR_GOLD_HINT    = "Altın kazanmak için saldır. Saldırıya uğradığında altın kaybedeceksin.";
        public const string STR_BOSS_HINT    = "Patron önünde, onu yakala ve birinci bitir!";
        public const string STR_SURVIVAL_HINT = "Bu, kimin bombalanacağını gösterir.";

        // Congratulations

        public const string TIT_CONGRATULATIONS = "TEBRİKLER!";
        public const string BTN_CONTINUE        = "DEVAM ET";

        // GamePause

        public const string TIT_PAUSE        = "DURAKLATILDI";
        public const string BTN_RETRY        = "TEKRAR DENE";
        public const string BTN_QUIT         = "ÇIK";

        // GameIntroManager

        public const string STR_INTRO_LAPS   = "1. bitir";
        public const string STR_INTRO_TIME   = "Zamanında bitir";
        /// <summary>
        /// The lap count, 3, is part of the text.
        /// </summary>
        public const string STR_INTRO_BOSS   = "3 turda yetiş";
        public const string STR_INTRO_GOLD   = "Yeterince altın topla";
        public const string STR_INTRO_SURVIVAL = "Sonuncusu bombalanacak";
        public const string LB_ANYKEY        = "Atlamak için bir tuşa bas.";

        // HUD

        public const string LB_TIME          = "SÜRE";
        public const string LB_LAPS          = "TURLAR";
        public const string LB_OFF_HINT      = "Pist Dışı!";
        /// <summary>
        /// The R key is named in the text with a Turkish suffix after an apostrophe; the suffix
        /// depends on the letter, so changing the letter means checking the suffix too.
        /// </summary>
        public const string LB_RESET_HINT    = "Sıfırlamak için R'ye bas";
        
        // GameFinished

        public const string TIT_VICTORY      = "KAZANDIN!!!";
        public const string TIT_FAILURE      = "KAYBETTİN";
        public const string LB_RESULT        = "SONUÇ";
        /// <summary>
        /// These four result labels end with a colon inside the text, like LB_REWARDS.
        /// </summary>
        public const string LB_TIME_BONUS    = "Süre Bonusu:";
        public const string LB_ATTACK_BONUS     = "Saldırı Bonusu:";
        public const string LB_CHALLENGE_REWARD = "Görev Ödülü:";
        public const string LB_CHALLENGE_TOTAL  = "Görev Toplamı:";
    }
}
