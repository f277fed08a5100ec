/*
 * Holds every piece of user-facing text as a public static string field whose starting value is
 * the US English text, and swaps those values at runtime by reflection. The first time SetLanguage
 * leaves the default language, it snapshots all public fields into a dictionary. After that it
 * either restores the snapshot or copies same-named public static fields from a type called
 * BombItLocalization plus the language name. It then asks each UILabelEx it finds to refresh.
 * GetString reads a field by name, so it returns text in whatever language was applied last.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace BombItLocalization
{
    /// <summary>
    /// Static and never instantiated, so all state lives in the static fields and a language switch
    /// is seen by every reader at once.
    /// </summary>
    public static class L
    {
        #region Fields

        /// <summary>
        /// Name of the built-in language; SetLanguage treats this name as a request to restore the
        /// snapshot instead of looking up a type.
        /// </summary>
        private const string sDefaultLanguage = "US";
        /// <summary>
        /// Snapshot of each public field's US value, keyed by field name; it stays null until the
        /// first switch away from US and is filled only that once.
        /// </summary>
        private static Dictionary<string, object> sDictDefaultLanguage;
        /// <summary>
        /// Name last passed to SetLanguage; it is stored even when loading that language failed, so
        /// it reports the request, not proof that text was loaded.
        /// </summary>
        private static string sSelectedLanguage = sDefaultLanguage;

        /// <summary>
        /// Each public field below is also a lookup key: SetLanguage matches its name against the
        /// language type, and GetString matches it against its argument. Renaming one therefore
        /// means renaming it in every language type and in every caller that passes the key as a
        /// string. The fields are not readonly because SetLanguage assigns them through reflection.
        /// </summary>
        public static string LB_LANGUAGE = "English (US)";
        public static string BTN_START = "START GAME";
        public static string BTN_HOWTOPLAY = "HOW TO PLAY";
        public static string BTN_MOREGAMES = "MORE GAMES";
        public static string BTN_CUP_MATCH = "RACE";
        public static string BTN_MENU = "MAIN MENU";

        public static string TIT_DAILY_CHALLENGE = "DAILY CHALLENGE";

        public static string TIT_CONTROLS = "Controls";
        public static string LB_Player1 = "Player 1";
        public static string LB_Player2 = "Player 2";
        public static string LB_ERR_HINT = "Click a control button to change it.";
        public static string LB_DRIVE = "Drive";
        public static string LB_DRIFT = "Drift";
        public static string LB_USE_ITEM = "Use Item";
        public static string LB_RESET = "Reset";
        public static string LB_PAUSE = "Pause";
        public static string BTN_SAVE = "Save";
        public static string BTN_BACK = "BACK";

        public static string BTN_POWER_UPS = "POWER-UPS";
        public static string BTN_ITEM1 = "BOMB";
        public static string BTN_ITEM2 = "JACK-IN-THE-BOX";
        public static string BTN_ITEM3 = "LASER GUN";
        public static string BTN_ITEM4 = "MAGIC CARPET";
        public static string BTN_ITEM5 = "INVINCIBILITY";
        public static string BTN_ITEM6 = "EXTRA SPEED";
        public static string BTN_ITEM7 = "GLOVE ROCKET";
        public static string BTN_ITEM8 = "SMOKESCREEN";

        public static string BTN_CHALLENGE = "CHALLENGE";
        public static string TIT_MAP1 = "Flower Loop Line";
        public static string TIT_MAP2 = "Bomb Castle";
        public static string TIT_MAP3 = "Bizarre Waterfall";
        public static string TIT_MAP4 = "Penguin Eden";
        public static string TIT_MAP5 = "Super Skiing Park";
        public static string TIT_MAP6 = "Crazy Cable Car";

        public static string TIT_DAILY_ATTENDANGE = "DAILY PLAY";
        public static string TIT_CONTINUOUS = "CONTINUOUS AWARDS";
        public static string LB_3DAYS = "3 days";
        public static string LB_9DAYS = "9 days";
        public static string LB_19DAYS = "19 days";
        public static string LB_26DAYS = "26 days";

        public static string LB_January = "January";
        public static string LB_February = "February";
        public static string LB_March = "March";
        public static string LB_April = "April";
        public static string LB_May = "May";
        public static string LB_June = "June";
        public static string LB_July = "July";
        public static string LB_August = "August";
        public static string LB_September = "September";
        public static string LB_October = "October";
        public static string LB_November = "November";
        public static string LB_December = "December";

        public static string BTN_ACHIEVEMENT = "ACHIEVEMENTS";
        public static string LB_REWARDS = "Rewards:";
        public static string BTN_RECEIVE = "RECEIVE";

        /// <summary>
        /// Each ACH_NAME_ field has an ACH_INFO_ field with the same suffix below.
        /// </summary>
        public static string ACH_NAME_ultimateAllGear = "Geared Up";
        public static string ACH_NAME_WelcomeToVictoryLane = "Victory Lane";
        public static string ACH_NAME_FinishFirst = "Winner";
        public static string ACH_NAME_AllParts = "Tricked Out";
        public static string ACH_NAME_TheBigBoss = "The Big Boss";
        public static string ACH_NAME_AllDriver = "Everything Driver";
        public static string ACH_NAME_ArcadeMode = "Arcade Mode";
        public static string ACH_NAME_TimeMode = "Time Mode";
        public static string ACH_NAME_GoldMode = "Money Mode";
        public static string ACH_NAME_GoodCatcher = "Great Start";
        public static string ACH_NAME_BossMode = "Boss Mode";
        public static string ACH_NAME_SurvivleMode = "Survival Mode";
        public static string ACH_NAME_BattleOutrunner = "Double Drift Damage";
        public static string ACH_NAME_FlyingOutrunner = "Fast Flyer";
        public static string ACH_NAME_Survivle = "The Survivor";
        public static string ACH_NAME_MagicCarpetDriver = "Magic Carpet Driver";
        public static string ACH_NAME_FlowerJumper = "Flower Jumper";
        public static string ACH_NAME_BombIt = "Bomb It";

        public static string ACH_INFO_ultimateAllGear = "Fully Stocked";
        public static string ACH_INFO_WelcomeToVictoryLane = "Finished 1st in every track on hard mode.";
        public static string ACH_INFO_FinishFirst = "Finish 1st in every track on normal mode.";
        public static string ACH_INFO_AllParts = "Collected every part of the kart.";
        public static string ACH_INFO_TheBigBoss = "Finished boss mode on all tracks.";
        public static string ACH_INFO_AllDriver = "Finished 1 track with each character.";
        public static string ACH_INFO_ArcadeMode = "Finished arcade mode.";
        public static string ACH_INFO_TimeMode = "Finished time mode.";
        public static string ACH_INFO_GoldMode = "Finished money mode.";
        public static string ACH_INFO_GoodCatcher = "Came in 1st on 1st lap in boss mode.";
        public static string ACH_INFO_BossMode = "Finished boss mode.";
        public static string ACH_INFO_SurvivleMode = "Finished survival mode.";
        public static string ACH_INFO_BattleOutrunner = "Overtook 2 racers in 1 drift.";
        public static string ACH_INFO_FlyingOutrunner = "Overtook 2 racers while flying.";
        public static string ACH_INFO_Survivle = "Finished a track without losing any lives.";
        public static string ACH_INFO_MagicCarpetDriver = "Overtook 2 racers with a magic carpet.";
        public static string ACH_INFO_FlowerJumper = "Jumped on the flower 20x.";
        public static string ACH_INFO_BombIt = "Bombed others 10x.";

        public static string SBTIT_CUP_INFO = "Select a Track";
        public static string SBTIT_PLAYERS = "Players";
        public static string SBTIT_DIFFICULTY = "Difficulty";
        public static string BTN_EASY = "EASY";
        public static string BTN_NORMAL = "NORMAL";
        public static string BTN_HARD = "HARD";
        public static string BTN_GO = "GO";

        public static string SBTIT_SELECT_VEHICLES = "Choose Your Vehicle";
        public static string SBTIT_SPEED = "Speed";
        public static string SBTIT_HANDLING = "Handling";
        public static string SBTIT_WEIGHT = "Weight";
        public static string LB_BUY_INFO = "Click the price to buy this part.";
        public static string LB_NO_MONEY = "You don't have enough coins.";

        public static string STR_LAPS_HINT = "You can change the controls in the How to Play menu.";
        public static string STR_TIME_HINT = "Use items to complete the track as quickly as possible.";
        public static string STR_GOLD_HINT = "Attack to earn coins. You will lose coins when attacked.";
        public static string STR_BOSS_HINT = "The boss is ahead of you—catch up and finish first!";
        public static string STR_SURVIVAL_HINT = "This shows you who will be bombed.";
        public static string TIT_CONGRATULATIONS = "CONGRATULATIONS!";
        public static string BTN_CONTINUE = "CONTINUE";
        public static string TIT_PAUSE = "PAUSED";
        public static string BTN_RETRY = "RETRY";
        public static string BTN_QUIT = "QUIT";

        public static string STR_INTRO_LAPS = "Finish 1st";
        public static string STR_INTRO_TIME = "Finish in time";
        public static string STR_INTRO_BOSS = "Catch up in 3 laps";
        public static string STR_INTRO_GOLD = "Collect enough coins";
        public static string STR_INTRO_SURVIVAL = "The last one will be bombed";

        public static string LB_ANYKEY = "Press any key to skip.";
        public static string LB_TIME = "TIME";
        public static string LB_LAPS = "LAPS";
        public static string LB_OFF_HINT = "Off Track!";
        public static string LB_RESET_HINT = "Press 'R' to Reset";
        public static string TIT_VICTORY = "YOU WIN!!!";
        public static string TIT_FAILURE = "YOU LOSE";
        public static string LB_RESULT = "RESULT";
        public static string LB_TIME_BONUS = "Time Bonus:";
        public static string LB_ATTACK_BONUS = "Attack Bonus:";
        public static string LB_CHALLENGE_REWARD = "Challenge Reward:";
        public static string LB_CHALLENGE_TOTAL = "Challenge Total:";

        #endregion

        #region Public methods

        /// <summary>
        /// Applies a language by name: either DefaultLanguage or the simple name of a type in the
        /// BombItLocalization namespace, for example a name "X" reads the public static fields of
        /// BombItLocalization.X.
        /// </summary>
        public static void SetLanguage(string name)
        {
            // Re-selecting the current language does nothing at all, including skipping the label
            // refresh at the end.
            if (name == sSelectedLanguage)
            {
                return;
            }

            // The snapshot has to be taken while the fields still hold US text; the null check
            // keeps a later return to US from taking a second snapshot.
            if (sSelectedLanguage == sDefaultLanguage && null == sDictDefaultLanguage)
            {
                // 1st time, save values of default language:
                sDictDefaultLanguage = new Dictionary<string, object>();

                // GetFields() with no binding flags returns public fields only, so the three
                // private s-fields are left out of the snapshot.
                FieldInfo[] fields = typeof(L).GetFields();
                for (int i = 0; i != fields.Length; i++)
                {
                    sDictDefaultLanguage.Add(fields[i].Name, fields[i].GetValue(null));
                }
            }

            // Restoring writes back every snapshotted value, so it also resets fields that the
            // previous language type did not declare.
            if (name == sDefaultLanguage)
            {
                Type type = typeof(L);
                foreach (KeyValuePair<string, object> kvp in sDictDefaultLanguage)
                {
                    FieldInfo field = type.GetField(kvp.Key);
                    field.SetValue(null, kvp.Value);
                }
            }
            else
            {
                try
                {
                    // Type.GetType with a namespace-qualified name searches the calling assembly
                    // and the core library and returns null when nothing matches. A null type then
                    // fails inside the inner try for each field, logging one error per field, and
                    // the outer catch is not reached.
                    Type type = Type.GetType("BombItLocalization." + name);
                    FieldInfo[] field1s = typeof(L).GetFields();
                    for (int i = 0; i != field1s.Length; i++)
                    {
                        // A field the language type lacks throws on field2.GetValue and is logged.
                        // The L field then keeps the text it had before this call, which after an
                        // earlier switch is the previous language's text rather than US.
                        try
                        {
                            FieldInfo field2 = type.GetField(field1s[i].Name);
                            field1s[i].SetValue(null, field2.GetValue(null));
                        }
                        catch
                        {
                            Debug.LogError(string.Format("Cannot get field '{0}' for language {1}", field1s[i].Name, name));
                        }
                    }
                }
                catch (Exception ex)
                {
                    Debug.LogError(ex);
                }
            }

            // Recorded whatever the outcome above, so the next call's early return compares
            // against this name.
            sSelectedLanguage = name;

            // update all exist localized UILabelEx:
            UnityEngine.Object[] uiLables = UnityEngine.Object.FindObjectsOfType(typeof(UILabelEx));
            // FindObjectsOfType returns only active loaded objects, so labels on objects that are
            // inactive now are not refreshed by this loop.
            foreach (UnityEngine.Object obj in uiLables)
            {
                UILabelEx uiLabelEx = obj as UILabelEx;
                if (null != uiLabelEx)
                {
                    uiLabelEx.UpdateLanguage();
                }
            }
        }

        /// <summary>
        /// Looks up text by field name; for example, GetString("BTN_START") returns "START GAME"
        /// until another language is applied. An unknown or null name makes GetField return null or
        /// throw, and both cases are caught here. The call then logs a warning and returns null, so
        /// callers must handle null.
        /// </summary>
        public static string GetString(string agent)
        {
            try
            {
                FieldInfo field = typeof(L).GetField(agent);
                return field.GetValue(null) as string;
            }
            catch
            {
                Debug.LogWarning(string.Format("GetString({0}) failed", agent));
                return null;
            }
        }

        /// <summary>
        /// Reports the last requested name, which starts as DefaultLanguage.
        /// </summary>
        public static string Language
        {
            get { return sSelectedLanguage; }
        }

        public static string DefaultLanguage
        {
            get { return sDefaultLanguage; }
        }

        #endregion
    }
}
