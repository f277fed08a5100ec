/*
 * Holds the English (UK) text for the game's menus, controls screen, power-up list, track names,
 * daily play calendar, achievements, race hints and result screen. The text is stored as public
 * constant strings grouped by screen, with no state and no required call order. Because every
 * field is a C# compile-time constant, its value is copied into each place that reads it. Changing
 * a string here therefore reaches other assemblies only after they are rebuilt.
 */
using System;
using UnityEngine;

namespace BombItLocalization {
/// <summary>
/// Static and made only of constants, so callers read values by name, such as UK.BTN_START, with no
/// instance or setup step.
/// </summary>
public static class UK
{
	/// <summary>
	/// Names the language of the whole set, written in that language, rather than labelling any one
	/// screen.
	/// </summary>
	public const string LB_LANGUAGE			 = "English (UK)";

	/// <summary>
	/// Upper case is written into the literals themselves, so nothing here converts case.
	/// </summary>
	public const string BTN_START			 = "START GAME";
	public const string BTN_HOWTOPLAY		 = "HOW TO PLAY";
	public const string BTN_MOREGAMES		 = "MORE GAMES";
	public const string BTN_CUP_MATCH		 = "RACE";
	public const string BTN_MENU			 = "MAIN MENU";
	public const string TIT_DAILY_CHALLENGE	 = "DAILY CHALLENGE";

	/// <summary>
	/// The names for game actions (Drive, Drift, Use Item, Reset, Pause) are plain labels and hold
	/// no key bindings.
	/// </summary>
	public const string TIT_CONTROLS		 = "Controls";
	public const string LB_Player1			 = "Player 1";
	public const string LB_Player2			 = "Player 2";
	public const string LB_ERR_HINT			 = "Click a control button to change it.";
	public const string LB_DRIVE			 = "Drive";
	public const string LB_DRIFT			 = "Drift";
	public const string LB_USE_ITEM			 = "Use Item";
	public const string LB_RESET			 = "Reset";
	public const string LB_PAUSE			 = "Pause";

	public const string BTN_SAVE			 = "Save";
	public const string BTN_BACK			 = "BACK";

	public const string BTN_POWER_UPS		 = "POWER-UPS";
	/// <summary>
	/// The numbers in BTN_ITEM1 to BTN_ITEM8 are the only link between an item slot and its
	/// caption. Swapping two literals swaps which caption each slot shows.
	/// </summary>
	public const string BTN_ITEM1			 = "BOMB";
	public const string BTN_ITEM2			 = "JACK-IN-THE-BOX";
	public const string BTN_ITEM3			 = "LASER GUN";
	public const string BTN_ITEM4			 = "MAGIC CARPET";
	public const string BTN_ITEM5			 = "INVINCIBILITY";
	public const string BTN_ITEM6			 = "EXTRA SPEED";
	public const string BTN_ITEM7			 = "GLOVE ROCKET";
	public const string BTN_ITEM8			 = "SMOKESCREEN";
	public const string BTN_CHALLENGE		 = "CHALLENGE";

	/// <summary>
	/// TIT_MAP1 to TIT_MAP6 number the six track titles from 1, matched to a track only by the
	/// number in the name.
	/// </summary>
	public const string TIT_MAP1			 = "Flower Loop Line";
	public const string TIT_MAP2			 = "Bomb Castle";
	public const string TIT_MAP3			 = "Bizarre Waterfall";
	public const string TIT_MAP4			 = "Penguin Eden";
	public const string TIT_MAP5			 = "Super Skiing Park";
	public const string TIT_MAP6			 = "Crazy Cable Car";

	public const string TIT_DAILY_ATTENDANGE = "DAILY PLAY";
	public const string TIT_CONTINUOUS		 = "CONTINUOUS AWARDS";
	/// <summary>
	/// Each day count is part of the literal, so nothing here computes it. If a reward threshold
	/// changes, this text must be edited by hand.
	/// </summary>
	public const string LB_3DAYS			 = "3 days";
	public const string LB_9DAYS			 = "9 days";
	public const string LB_19DAYS			 = "19 days";
	public const string LB_26DAYS			 = "26 days";
	/// <summary>
	/// The twelve month names run in calendar order, January first. They are separate constants
	/// rather than an array, so picking one from a month number needs its own mapping.
	/// </summary>
	public const string LB_January			 = "January";
	public const string LB_February			 = "February";
	public const string LB_March			 = "March";
	public const string LB_April			 = "April";
	public const string LB_May				 = "May";
	public const string LB_June				 = "June";
	public const string LB_July				 = "July";
	public const string LB_August			 = "August";
	public const string LB_September		 = "September";
	public const string LB_October			 = "October";
	public const string LB_November			 = "November";
	public const string LB_December			 = "December";

	public const string BTN_ACHIEVEMENT		 = "ACHIEVEMENTS";
	public const string LB_REWARDS			 = "Rewards:";
	public const string BTN_RECEIVE			 = "RECEIVE";
	
	/// <summary>
	/// Every ACH_NAME_ constant has an ACH_INFO_ partner with the same suffix, eighteen of each. A
	/// new achievement needs both, with suffixes spelled exactly alike.
	/// </summary>
	public const string ACH_NAME_ultimateAllGear		 = "Geared Up";
	public const string ACH_NAME_WelcomeToVictoryLane	 = "Victory Lane";
	public const string ACH_NAME_FinishFirst			 = "Winner";
	public const string ACH_NAME_AllParts				 = "Tricked Out";
	public const string ACH_NAME_TheBigBoss				 = "The Big Boss";
	public const string ACH_NAME_AllDriver				 = "Everything Driver";
	public const string ACH_NAME_ArcadeMode				 = "Arcade Mode";
	public const string ACH_NAME_TimeMode				 = "Time Mode";
	public const string ACH_NAME_GoldMode				 = "Money Mode";
	public const string ACH_NAME_GoodCatcher			 = "Great Start";
	public const string ACH_NAME_BossMode				 = "Boss Mode";
	public const string ACH_NAME_SurvivleMode			 = "Survival Mode";
	public const string ACH_NAME_BattleOutrunner		 = "Double Drift Damage";
	public const string ACH_NAME_FlyingOutrunner		 = "Fast Flyer";
	public const string ACH_NAME_Survivle				 = "The Survivor";
	public const string ACH_NAME_MagicCarpetDriver		 = "Magic Carpet Driver";
	public const string ACH_NAME_FlowerJumper			 = "Flower Jumper";
	public const string ACH_NAME_BombIt					 = "Bomb It";

	public const string ACH_INFO_ultimateAllGear		 = "Fully Stocked";
	public const string ACH_INFO_WelcomeToVictoryLane	 = "Finished 1st in every track on hard mode.";
	public const string ACH_INFO_FinishFirst			 = "Finish 1st in every track on normal mode.";
	public const string ACH_INFO_AllParts				 = "Collected every part of the kart.";
	public const string ACH_INFO_TheBigBoss				 = "Finished boss mode on all tracks.";
	public const string ACH_INFO_AllDriver				 = "Finished 1 track with each character.";
	public const string ACH_INFO_ArcadeMode				 = "Finished arcade mode.";
	public const string ACH_INFO_TimeMode				 = "Finished time mode.";
	public const string ACH_INFO_GoldMode				 = "Finished money mode.";
	public const string ACH_INFO_GoodCatcher			 = "Came in 1st on 1st lap in boss mode.";
	public const string ACH_INFO_BossMode				 = "Finished boss mode.";
	public const string ACH_INFO_SurvivleMode			 = "Finished survival mode.";
	public const string ACH_INFO_BattleOutrunner		 = "Overtook 2 racers in 1 drift.";
	public const string ACH_INFO_FlyingOutrunner		 = "Overtook 2 racers while flying.";
	public const string ACH_INFO_Survivle				 = "Finished a track without losing any lives.";
	public const string ACH_INFO_MagicCarpetDriver		 = "Overtook 2 racers with a magic carpet.";
	public const string ACH_INFO_FlowerJumper			 = "Jumped on the flower 20x.";
	public const string ACH_INFO_BombIt					 = "Bombed others 10x.";

	/// <summary>
	/// Titles and buttons for choosing a track, the number of players and the difficulty.
	/// </summary>
	public const string SBTIT_CUP_INFO		 = "Select a Track";
	public const string SBTIT_PLAYERS		 = "Players";
	public const string SBTIT_DIFFICULTY	 = "Difficulty";
	public const string BTN_EASY			 = "EASY";    
	public const string BTN_NORMAL			 = "NORMAL";  
	public const string BTN_HARD			 = "HARD";    
	public const string BTN_GO				 = "GO";      

	/// <summary>
	/// Speed, Handling and Weight are only the captions for vehicle stats and carry no values.
	/// </summary>
	public const string SBTIT_SELECT_VEHICLES= "Choose Your Vehicle";
	public const string SBTIT_SPEED			 = "Speed";     
	public const string SBTIT_HANDLING		 = "Handling";  
	public const string SBTIT_WEIGHT		 = "Weight";    
	public const string LB_BUY_INFO			 = "Click the price to buy this part.";
	public const string LB_NO_MONEY			 = "You don't have enough coins.";

	/// <summary>
	/// Five hints, one per mode: laps, time, gold, boss and survival. The intros further down cover
	/// the same five modes in a different order.
	/// </summary>
	public const string STR_LAPS_HINT		 = "You can change the controls in the How to Play menu.";
	public const string STR_TIME_HINT		 = "Use items to complete the track as quickly as possible.";
	public const string STR_GOLD_HINT		 = "Attack to earn coins. You will lose coins when attacked.";
	/// <summary>
	/// Contains a non-ASCII dash, so the file must stay in an encoding that keeps that character.
	/// Any font that draws this text must also include it.
	/// </summary>
	public const string STR_BOSS_HINT		 = "The boss is ahead of you—catch up and finish first!";
	public const string STR_SURVIVAL_HINT	 = "This shows you who will be bombed.";

	public const string TIT_CONGRATULATIONS	 = "CONGRATULATIONS!";
	public const string BTN_CONTINUE		 = "CONTINUE";
	public const string TIT_PAUSE			 = "PAUSED";
	public const string BTN_RETRY			 = "RETRY";
	public const string BTN_QUIT			 = "QUIT";

	public const string STR_INTRO_LAPS		 = "Finish 1st";
	public const string STR_INTRO_TIME		 = "Finish in time";
	public const string STR_INTRO_BOSS		 = "Catch up in 3 laps";
	public const string STR_INTRO_GOLD		 = "Collect enough coins";
	public const string STR_INTRO_SURVIVAL	 = "The last one will be bombed";
	public const string LB_ANYKEY			 = "Press any key to skip.";

	public const string LB_TIME				 = "TIME";
	public const string LB_LAPS				 = "LAPS";
	public const string LB_OFF_HINT			 = "Off Track!";
	/// <summary>
	/// The key letter R is fixed inside the literal and does not follow any rebinding made on the
	/// controls screen.
	/// </summary>
	public const string LB_RESET_HINT		 = "Press 'R' to Reset";

	public const string TIT_VICTORY			 = "YOU WIN!!!";
	public const string TIT_FAILURE			 = "YOU LOSE";
	public const string LB_RESULT			 = "RESULT";
	/// <summary>
	/// The trailing colon is part of each of these four labels.
	/// </summary>
	public const string LB_TIME_BONUS		 = "Time Bonus:";
	public const string LB_ATTACK_BONUS		 = "Attack Bonus:";
	public const string LB_CHALLENGE_REWARD	 = "Challenge Reward:";
	public const string LB_CHALLENGE_TOTAL	 = "Challenge Total:";
}

}
