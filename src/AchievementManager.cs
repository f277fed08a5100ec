/*
 * Keeps achievement state as bitmasks indexed by Achieve_Modes or by track, plus two counters, all
 * saved to PlayerPrefs. A single instance is created on first use of Instance; its constructor
 * loads all state once and builds the parts, boss and driver helpers. Game code reports events
 * through doneTrack, the part and role methods and the on... counters, which end in setAchieve.
 * setAchieve sets and saves the bit, shows the dialog, then checks whether every other achievement
 * is held and, if so, grants ultimateAllGears. rewardsFlags is a separate mask of achievements
 * whose reward has been received.
 */
using UnityEngine;

public class AchievementManager  {
	private const string STR_ACHIEVE_FLAGS="ach_achieveFlags";
	private const string STR_REWARDS_FLAGS="ach_rewards";
	private const string STR_HARD_TRACK_FLAGS="ach_hardTrackFlags";
	private const string STR_NORMAL_TRACK_FLAGS="ach_normalTrackFlags";
	private const string STR_FLOWER_JUMPER="ach_flowerJumper";
	private const int Max_Jumpers=20;
	
	private const string STR_BOMB_IT="ach_bombIt";
	private const int Max_BombItRunners=10;
	

	/// <summary>
	/// Each value is a bit position in achieveFlags and rewardsFlags; AchNumber is the count (18)
	/// and is not itself an achievement.
	/// </summary>
	public enum Achieve_Modes{
		ultimateAllGears=0,
		finishAllHard,
		finishAllNormal,
		allParts,
		finishAllBosses,
		useAllRoles,
		arcadeMode,
		timeMode,
		goldMode,
		goodCatcher,
		bossMode,
		survivalMode,
		battleOutrunner,
		flyingOutrunner,
		survivle,
		magicCarpetDriver,
		flowerJumper,
		BombIt,
		AchNumber
	};





	/// <summary>
	/// Makes loadAchievement run only once per instance.
	/// </summary>
	private bool isInit=false;
	private UIAchievementDialog mAchieveWindow;
	
	int achieveFlags=0;
	int rewardsFlags=0;

	int hardTrackFlags=0;
	int normalTrackFlags=0;

	int flowerJumpers=0;
	int bombItRunners=0;

	AchieveParts achParts; 
	AchieveBoss achBoss;
	AchieveAllDrivers achAllDrivers;

	private static AchievementManager _instance=null;

	/// <summary>
	/// Private, so the only way to get a manager is through Instance.
	/// </summary>
	private AchievementManager()
	{
		loadAchievement();
	}

	public static AchievementManager Instance
	{
		get
		{
			if(_instance==null)
				_instance=new AchievementManager();
			return _instance;
		}
	}

	void loadAchievement(){
		if(isInit)
			return;
		
		isInit=true;
		achieveFlags=PlayerPrefs.GetInt(STR_ACHIEVE_FLAGS,0);
		rewardsFlags=PlayerPrefs.GetInt(STR_REWARDS_FLAGS,0);
		hardTrackFlags=PlayerPrefs.GetInt(STR_HARD_TRACK_FLAGS,0);
		normalTrackFlags=PlayerPrefs.GetInt(STR_NORMAL_TRACK_FLAGS,0);

		flowerJumpers=PlayerPrefs.GetInt(STR_FLOWER_JUMPER,0);
		bombItRunners=PlayerPrefs.GetInt(STR_BOMB_IT,0);

		// These loads run inside the constructor before _instance is assigned, so they must not
		// use Instance or a second manager would be built.
		achParts=new AchieveParts();
		achParts.loadParts();

		achBoss=new AchieveBoss();
		achBoss.loadBossTracks();

		achAllDrivers=new AchieveAllDrivers();
		achAllDrivers.loadRoles();
	}

	public void clear(){

		achieveFlags=0;
		rewardsFlags=0;
		hardTrackFlags=0;
		normalTrackFlags=0;
		flowerJumpers=0;
		bombItRunners=0;

		achParts.clear();
		achBoss.clear();
		achAllDrivers.clear();

		// Removes every PlayerPrefs key, including any stored outside the achievement system.
		PlayerPrefs.DeleteAll();
	}

	public void checkUltimateAllGears(){
		int idx=0;

		// Starts at index 1 so ultimateAllGears does not require itself, and checks indexes 1
		// through 17.
		idx=(int)Achieve_Modes.finishAllHard;
		for(;idx<(int)Achieve_Modes.AchNumber;idx++){
			if(hasAchieve((Achieve_Modes)idx)<=0)
				return;
		}
		setAchieve(Achieve_Modes.ultimateAllGears);
	}

	
	public int hasRewards(Achieve_Modes mode){
		int res=0;
		int offset=0;

		offset=(int)mode;
		// Returns 1 when the reward for this achievement has been received, otherwise 0.
		res=(rewardsFlags>>offset) & 1;
		return res;
		
	}
	
	public void receiveRewards(Achieve_Modes mode){
		int res=0;
		int offset=0;
		
		offset=(int)mode;
		res=(rewardsFlags>>offset) & 1;
		if(res>1)
			return;

		rewardsFlags|=(1<<offset);
		PlayerPrefs.SetInt(STR_REWARDS_FLAGS,rewardsFlags);
		
	}





	/// <summary>
	/// finish all tracks in hard mode
	/// </summary>
	/// <param name="world">World.</param>
	/// <param name="track">Track.</param>


	public void doneHardMode(int world,int track){
		int idx=0;
		int done=0;

		done=hasAchieve(Achieve_Modes.finishAllHard);
		if(done>1)
			return;
	
		
		// Each world and track pair maps to one bit; with three tracks per world, world 1 track 2
		// gives bit 5.
		idx=world*UIDefs.TRACKS_IN_WORLD+track;
		done=(hardTrackFlags>>idx) & 1;
		if(done>0)
			return;

		hardTrackFlags|=(1<<idx);
		PlayerPrefs.SetInt(STR_HARD_TRACK_FLAGS,hardTrackFlags);


		// Requires bits 0 to 5 to be set: a mask of 63 passes, but 62 fails because bit 0 is
		// clear.
		done=allDone(hardTrackFlags,6);
		if(done>0){

			setAchieve(Achieve_Modes.finishAllHard);
		}
		
	}

		

	

	/// <summary>
	/// Finish all tracks in normal mode
	/// </summary>
	/// <param name="world">World.</param>
	/// <param name="track">Track.</param>

	public void doneNormalMode(int world,int track){
		int idx=0;
		int done=0;
	
		done=hasAchieve(Achieve_Modes.finishAllNormal);
		if(done>1)
			return;
		
		idx=world*UIDefs.TRACKS_IN_WORLD+track;
		done=(normalTrackFlags>>idx) & 1;
		if(done>0)
			return;
		
		normalTrackFlags|=(1<<idx);
		PlayerPrefs.SetInt(STR_NORMAL_TRACK_FLAGS,normalTrackFlags);
		
		
		done=allDone(normalTrackFlags,6);
		if(done>0){
		
			setAchieve(Achieve_Modes.finishAllNormal);
		}
	}

	public AchieveParts AchParts{
		get{return achParts;}
	}

	public void doneWheel(int wIdx){
		achParts.doneWheel(wIdx);
	}

	public void doneKart(int kIdx){
		achParts.doneKart(kIdx);
	}

	public void doneGlider(int gIdx){
		achParts.doneGlider(gIdx);
	}

	public void doneTrack(ModeNameRefs.G_Def mode, int world, int track,int difficulty,int schedule){


		// Modes other than these five grant no per-mode achievement, but the difficulty and boss
		// checks below still run.
		switch(mode){

		
			case ModeNameRefs.G_Def.Laps:
				doneArcadeMode();
				break;
			case ModeNameRefs.G_Def.Time:
				doneTimeMode();
				break;
			case ModeNameRefs.G_Def.Gold:
				doneGoldMode();
				break;
			case ModeNameRefs.G_Def.Boss:
				doneBossMode();
				break;
			case ModeNameRefs.G_Def.Survival:
				doneSurvivalMode();
				break;
		}

		if(difficulty==KartGameManager.Difficulty_Normal){
			Instance.doneNormalMode(world,track);

		}else if(difficulty==KartGameManager.Difficulty_Hard){
			Instance.doneHardMode(world,track);
		}
		if(mode==ModeNameRefs.G_Def.Boss){
			// Passes the schedule through to the boss helper, which keeps its own boss-track
			// state.
			achBoss.doneBigBoss(world,track,schedule);
		}
	}

	public void doneRole(int rIdx){
		achAllDrivers.doneRole(rIdx);
	}

	


	/// <summary>
	/// complete one level in arcade mode
	/// </summary>

	private void doneArcadeMode(){

		setAchieve(Achieve_Modes.arcadeMode);

	}

	/// <summary>
	/// Completed one level in time attack mode
	/// </summary>

	private void doneTimeMode(){

		setAchieve(Achieve_Modes.timeMode);

	}

	/// <summary>
	/// Completed one level in gold rush mode
	/// </summary>

	private void doneGoldMode(){


		setAchieve(Achieve_Modes.goldMode);

	}

	public void doneGoodCatcher(){

		setAchieve(Achieve_Modes.goodCatcher);
	}



	/// <summary>
	/// Complete one level in Boss mode
	/// </summary>

	private void doneBossMode(){


		setAchieve(Achieve_Modes.bossMode);
	}
	

	/// <summary>
	/// Completed one level in survival mode
	/// </summary>

	private void doneSurvivalMode(){

		setAchieve(Achieve_Modes.survivalMode);
	}

	public void doneSurvivle()
	{
		
		setAchieve(Achieve_Modes.survivle);
	}

	public void onFlowerJump(){
		int done=0;
		done=hasAchieve(Achieve_Modes.flowerJumper);
		if(done>0)
			return;

		// Each call counts one jump and saves the total; the 20th grants the achievement and stops
		// further counting.
		flowerJumpers++;
		PlayerPrefs.SetInt(STR_FLOWER_JUMPER,flowerJumpers);
		if(flowerJumpers>=Max_Jumpers){
			
			setAchieve(Achieve_Modes.flowerJumper);
		}
		
	}

	public void onBombExplodeEnemies(int enemies){
		int done=0;
		done=hasAchieve(Achieve_Modes.BombIt);
		if(done>0)
			return;
		
		// Adds a whole batch at once, so calls with 4, 4 and 2 enemies reach the threshold of 10
		// together.
		bombItRunners+=enemies;
		PlayerPrefs.SetInt(STR_BOMB_IT,bombItRunners);
		if(bombItRunners>=Max_BombItRunners){
			
			setAchieve(Achieve_Modes.BombIt);
		}
		
	}


	public  int hasAchieve(Achieve_Modes mode)
	{
		int offset=0;
		int res=0;
		offset=(int)mode;
		res=(achieveFlags>>offset) & 1;
		return res;
		
	}
	
	/// <summary>
	/// Does nothing for an achievement that is already held, so repeated events give no second
	/// dialog and no second save.
	/// </summary>
	public  void setAchieve(Achieve_Modes mode)
	{
		int offset=0;
		int res=0;
		res=hasAchieve(mode);
		if(res>0)
			return;
		offset=(int)mode;
		achieveFlags|=(1<<offset);
		
		
		PlayerPrefs.SetInt(STR_ACHIEVE_FLAGS,achieveFlags);
		showAchievement(mode);
		// Granting ultimateAllGears itself needs no further check, since it is what the check
		// awards.
		if(mode!=Achieve_Modes.ultimateAllGears){
			checkUltimateAllGears();
		}
		
	}


	/// <summary>
	/// Returns 1 if the lowest number bits of flags are all set, testing bit 0 and shifting right
	/// each round; for example flags 7 (binary 111) gives 1 for number 3 and 0 for number 4. A
	/// number of zero or less gives 1.
	/// </summary>
	public int allDone(int flags,int number){
		int res=0;

		for(;number>0;number--){
			res=flags&1;
			if(res<=0)
				return 0;
			flags>>=1;
		}
		return 1;
	}

	
	public void showAchievement(Achieve_Modes mode)
	{
		// Creates the dialog from its prefab on the first achievement and reuses that same
		// instance for later ones.
		if(null==mAchieveWindow)
			mAchieveWindow=MonoBehaviour.Instantiate(AssetsHelper.Instance.AchieveDefs.prefabAchievement) as UIAchievementDialog;
		mAchieveWindow.addAchievement(mode);
	}




}
