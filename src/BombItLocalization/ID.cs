/*
 * Supplies the Indonesian wording for the game's menus, control setup, power-ups, tracks,
 * daily-play rewards, months, achievements, race and vehicle setup, mode hints and result screens.
 * The class has only public const string fields, with no methods or state, and declares the same
 * names in the same order as CN, DE, ES and FR. Each value is a compile-time constant that the
 * compiler copies into any assembly reading it, so an edit shows there only after that assembly is
 * rebuilt.
 */
namespace BombItLocalization
{
	// Indonesian text table, with the same field names as L.
	public static class ID
	{
		/// <summary>
		/// The language's own name here is two words, the longest LB_LANGUAGE of the five tables at
		/// 16 characters.
		/// </summary>
		public const string LB_LANGUAGE = "Bahasa Indonesia";
		public const string BTN_START = "MULAI PERMAINAN";
		public const string BTN_HOWTOPLAY = "CARA BERMAIN";
		public const string BTN_MOREGAMES = "GAME LAINNYA";
		public const string BTN_CUP_MATCH = "BALAPAN";
		public const string BTN_MENU = "MENU UTAMA";

		public const string TIT_DAILY_CHALLENGE = "TANTANGAN HARIAN";

		public const string TIT_CONTROLS = "Kontrol";
		/// <summary>
		/// A space separates word and number, as in the German, Spanish and French tables but not
		/// the Chinese.
		/// </summary>
		public const string LB_Player1 = "Pemain 1";
		public const string LB_Player2 = "Pemain 2";
		public const string LB_ERR_HINT = "Klik tombol kontrol untuk mengubahnya.";
		public const string LB_DRIVE = "Mengemudi";
		/// <summary>
		/// The English word Drift is used as is. It is repeated in ACH_NAME_BattleOutrunner and
		/// ACH_INFO_BattleOutrunner, so a change of wording there keeps the terms matching only if
		/// all three are edited.
		/// </summary>
		public const string LB_DRIFT = "Drift";
		public const string LB_USE_ITEM = "Pakai Item";
		/// <summary>
		/// Atur Ulang is repeated word for word inside LB_RESET_HINT below.
		/// </summary>
		public const string LB_RESET = "Atur Ulang";
		public const string LB_PAUSE = "Jeda";
		public const string BTN_SAVE = "Simpan";
		public const string BTN_BACK = "KEMBALI";

		public const string BTN_POWER_UPS = "POWER-UP";
		/// <summary>
		/// Each BTN_ITEM number names the same power-up in all five tables: BTN_ITEM1 is the bomb
		/// and BTN_ITEM3 the laser gun.
		/// </summary>
		public const string BTN_ITEM1 = "BOM";
		public const string BTN_ITEM2 = "KOTAK KEJUTAN";
		public const string BTN_ITEM3 = "PISTOL LASER";
		public const string BTN_ITEM4 = "KARPET AJAIB";
		public const string BTN_ITEM5 = "KEBAL";
		public const string BTN_ITEM6 = "KECEPATAN EKSTRA";
		public const string BTN_ITEM7 = "ROKET SARUNG TINJU";
		public const string BTN_ITEM8 = "TABIR ASAP";

		public const string BTN_CHALLENGE = "TANTANGAN";
		/// <summary>
		/// TIT_MAP1 to TIT_MAP6 are six track names, and each suffix carries the same track in
		/// every table; TIT_MAP2 is the bomb castle in all five.
		/// </summary>
		public const string TIT_MAP1 = "Lintasan Putaran Bunga";
		public const string TIT_MAP2 = "Kastel Bom";
		public const string TIT_MAP3 = "Air Terjun Aneh";
		public const string TIT_MAP4 = "Surga Penguin";
		public const string TIT_MAP5 = "Taman Ski Super";
		public const string TIT_MAP6 = "Kereta Gantung Gila";

		public const string TIT_DAILY_ATTENDANGE = "MAIN HARIAN";
		public const string TIT_CONTINUOUS = "HADIAH BERTURUT-TURUT";
		/// <summary>
		/// The day counts are written as digits in each label, so changing one means editing every
		/// language.
		/// </summary>
		public const string LB_3DAYS = "3 hari";
		public const string LB_9DAYS = "9 hari";
		public const string LB_19DAYS = "19 hari";
		public const string LB_26DAYS = "26 hari";

		/// <summary>
		/// Month names are fixed literals, January to December, and do not follow system culture
		/// settings.
		/// </summary>
		public const string LB_January = "Januari";
		public const string LB_February = "Februari";
		public const string LB_March = "Maret";
		public const string LB_April = "April";
		public const string LB_May = "Mei";
		public const string LB_June = "Juni";
		public const string LB_July = "Juli";
		public const string LB_August = "Agustus";
		public const string LB_September = "September";
		public const string LB_October = "Oktober";
		public const string LB_November = "November";
		public const string LB_December = "Desember";

		public const string BTN_ACHIEVEMENT = "PRESTASI";
		/// <summary>
		/// The colon follows the word with no space, as in the bonus and total labels at the end;
		/// the French table puts a space before it.
		/// </summary>
		public const string LB_REWARDS = "Hadiah:";
		public const string BTN_RECEIVE = "TERIMA";

		/// <summary>
		/// Eighteen ACH_NAME_ fields pair with eighteen ACH_INFO_ fields by the same suffix, such
		/// as ACH_NAME_FlowerJumper with ACH_INFO_FlowerJumper, spelled identically in every table.
		/// </summary>
		public const string ACH_NAME_ultimateAllGear = "Perlengkapan Lengkap";
		public const string ACH_NAME_WelcomeToVictoryLane = "Jalur Kemenangan";
		public const string ACH_NAME_FinishFirst = "Pemenang";
		public const string ACH_NAME_AllParts = "Modifikasi Penuh";
		public const string ACH_NAME_TheBigBoss = "Bos Besar";
		public const string ACH_NAME_AllDriver = "Pembalap Serba Bisa";
		public const string ACH_NAME_ArcadeMode = "Mode Arkade";
		public const string ACH_NAME_TimeMode = "Mode Waktu";
		public const string ACH_NAME_GoldMode = "Mode Uang";
		public const string ACH_NAME_GoodCatcher = "Awal Hebat";
		public const string ACH_NAME_BossMode = "Mode Bos";
		public const string ACH_NAME_SurvivleMode = "Mode Bertahan";
		public const string ACH_NAME_BattleOutrunner = "Drift Ganda";
		public const string ACH_NAME_FlyingOutrunner = "Penerbang Cepat";
		public const string ACH_NAME_Survivle = "Sang Penyintas";
		public const string ACH_NAME_MagicCarpetDriver = "Pengemudi Karpet Ajaib";
		public const string ACH_NAME_FlowerJumper = "Pelompat Bunga";
		public const string ACH_NAME_BombIt = "Bom Mereka";

		public const string ACH_INFO_ultimateAllGear = "Perlengkapan penuh";
		public const string ACH_INFO_WelcomeToVictoryLane = "Juara 1 di semua lintasan pada mode sulit.";
		public const string ACH_INFO_FinishFirst = "Jadilah juara 1 di semua lintasan pada mode normal.";
		public const string ACH_INFO_AllParts = "Mengumpulkan semua bagian kart.";
		public const string ACH_INFO_TheBigBoss = "Menyelesaikan mode bos di semua lintasan.";
		public const string ACH_INFO_AllDriver = "Menyelesaikan 1 lintasan dengan setiap karakter.";
		public const string ACH_INFO_ArcadeMode = "Menyelesaikan mode arkade.";
		public const string ACH_INFO_TimeMode = "Menyelesaikan mode waktu.";
		public const string ACH_INFO_GoldMode = "Menyelesaikan mode uang.";
		public const string ACH_INFO_GoodCatcher = "Juara 1 di putaran 1 pada mode bos.";
		public const string ACH_INFO_BossMode = "Menyelesaikan mode bos.";
		public const string ACH_INFO_SurvivleMode = "Menyelesaikan mode bertahan.";
		public const string ACH_INFO_BattleOutrunner = "Menyalip 2 pembalap dalam 1 drift.";
		public const string ACH_INFO_FlyingOutrunner = "Menyalip 2 pembalap sambil terbang.";
		public const string ACH_INFO_Survivle = "Menyelesaikan lintasan tanpa kehilangan nyawa.";
		public const string ACH_INFO_MagicCarpetDriver = "Menyalip 2 pembalap dengan karpet ajaib.";
		/// <summary>
		/// 20x and 10x use a plain letter x after the digits, as the German and French tables do.
		/// The numbers, like the 2 in the overtaking lines above, are literal text in each
		/// language.
		/// </summary>
		public const string ACH_INFO_FlowerJumper = "Melompat di atas bunga 20x.";
		public const string ACH_INFO_BombIt = "Mengebom lawan 10x.";

		public const string SBTIT_CUP_INFO = "Pilih Lintasan";
		public const string SBTIT_PLAYERS = "Pemain";
		public const string SBTIT_DIFFICULTY = "Tingkat Kesulitan";
		public const string BTN_EASY = "MUDAH";
		public const string BTN_NORMAL = "NORMAL";
		public const string BTN_HARD = "SULIT";
		public const string BTN_GO = "MULAI";

		public const string SBTIT_SELECT_VEHICLES = "Pilih Kendaraanmu";
		public const string SBTIT_SPEED = "Kecepatan";
		public const string SBTIT_HANDLING = "Kendali";
		public const string SBTIT_WEIGHT = "Bobot";
		public const string LB_BUY_INFO = "Klik harga untuk membeli bagian ini.";
		public const string LB_NO_MONEY = "Koinmu tidak cukup.";

		public const string STR_LAPS_HINT = "Kamu bisa mengubah kontrol di menu Cara Bermain.";
		public const string STR_TIME_HINT = "Gunakan item untuk menyelesaikan lintasan secepat mungkin.";
		public const string STR_GOLD_HINT = "Serang untuk mendapat koin. Kamu kehilangan koin saat diserang.";
		/// <summary>
		/// An em dash with no spaces breaks the sentence, as in the French table.
		/// </summary>
		public const string STR_BOSS_HINT = "Bos ada di depanmu—kejar dan finis pertama!";
		public const string STR_SURVIVAL_HINT = "Ini menunjukkan siapa yang akan dibom.";
		public const string TIT_CONGRATULATIONS = "SELAMAT!";
		public const string BTN_CONTINUE = "LANJUT";
		public const string TIT_PAUSE = "JEDA";
		public const string BTN_RETRY = "ULANGI";
		public const string BTN_QUIT = "KELUAR";

		public const string STR_INTRO_LAPS = "Finis pertama";
		public const string STR_INTRO_TIME = "Finis tepat waktu";
		/// <summary>
		/// The 3 laps of the boss intro are written into the text in each table.
		/// </summary>
		public const string STR_INTRO_BOSS = "Kejar dalam 3 putaran";
		public const string STR_INTRO_GOLD = "Kumpulkan cukup koin";
		public const string STR_INTRO_SURVIVAL = "Yang terakhir akan dibom";

		public const string LB_ANYKEY = "Tekan tombol apa saja untuk melewati.";
		public const string LB_TIME = "WAKTU";
		public const string LB_LAPS = "PUTARAN";
		public const string LB_OFF_HINT = "Keluar Lintasan!";
		/// <summary>
		/// The key letter 'R' is fixed in the hint text; single quotes need no escaping inside a C#
		/// double-quoted literal.
		/// </summary>
		public const string LB_RESET_HINT = "Tekan 'R' untuk Atur Ulang";
		/// <summary>
		/// Three exclamation marks end the title, as in every table's victory text.
		/// </summary>
		public const string TIT_VICTORY = "KAMU MENANG!!!";
		public const string TIT_FAILURE = "KAMU KALAH";
		public const string LB_RESULT = "HASIL";
		public const string LB_TIME_BONUS = "Bonus Waktu:";
		public const string LB_ATTACK_BONUS = "Bonus Serangan:";
		public const string LB_CHALLENGE_REWARD = "Hadiah Tantangan:";
		public const string LB_CHALLENGE_TOTAL = "Total Tantangan:";
	}
}
