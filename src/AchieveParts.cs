/*
 * Records which wheels, karts and gliders the player has used, one bit per part index in a
 * separate int bitmask per part type, each saved under its own PlayerPrefs key. loadParts reads
 * the three masks back, and clear zeroes them in memory without touching stored values. Each done
 * method sets one bit, saves that mask and calls checkComplete, which grants the manager's
 * allParts achievement once every part type is fully set. When allParts is already held, the done
 * methods return without changing anything.
 */
using UnityEngine;


public class AchieveParts  {

	private const string STR_KT_WHEELS="ach_ktWhees";
	private const string STR_KT_KARTS="ach_ktKarts";
	private const string STR_KT_GLIDERS="ach_ktGliders";
	
	/// <summary>
	/// Bit n of each mask is set once the part with index n has been used.
	/// </summary>
	int ktWheelFlags=0;
	int ktKartFlags=0;
	int ktGliderFlags=0;

	public AchieveParts(){


	}

	public void loadParts(){

		ktWheelFlags=PlayerPrefs.GetInt(STR_KT_WHEELS,0);
		ktKartFlags=PlayerPrefs.GetInt(STR_KT_KARTS,0);
		ktGliderFlags=PlayerPrefs.GetInt(STR_KT_GLIDERS,0);
		
	}

	public void clear(){

		ktWheelFlags=0;
		ktKartFlags=0;
		ktGliderFlags=0;

		
	}

	

	public void doneWheel(int wIdx){
		int offset=0;
		int alreadyDone=0;

		alreadyDone=AchievementManager.Instance.hasAchieve(AchievementManager.Achieve_Modes.allParts);
		if(alreadyDone>0)
			return;

		// C# masks an int shift count to five bits, so only indexes 0 to 31 give distinct bits.
		offset=wIdx;
		// For example, with ktWheelFlags 8 (binary 1000), wIdx 3 reads 1 and returns early, while
		// wIdx 2 reads 0 and continues.
		alreadyDone=(ktWheelFlags>>offset) & 1;
		if(alreadyDone>0)
			return;

		ktWheelFlags|=(1<<offset);
		PlayerPrefs.SetInt(STR_KT_WHEELS,ktWheelFlags);

		checkComplete();

	}

	public int hasWheel(int idx){
		int res=0;
		res=(ktWheelFlags>>idx)&1;
		return res;

	}

	public void doneKart(int kIdx){
		int offset=0;
		int alreadyDone=0;

		alreadyDone=AchievementManager.Instance.hasAchieve(AchievementManager.Achieve_Modes.allParts);
		if(alreadyDone>0)
			return;

		offset=kIdx;
		alreadyDone=(ktKartFlags>>offset) & 1;
		if(alreadyDone>0)
			return;

		ktKartFlags|=(1<<offset);
		PlayerPrefs.SetInt(STR_KT_KARTS,ktKartFlags);

		checkComplete();

	}

	public int hasKart(int kIdx){
		int res=0;
		res=(ktKartFlags>>kIdx)&1;
		return res;

	}

	public void doneGlider(int gIdx){
		int offset=0;
		int alreadyDone=0;

		alreadyDone=AchievementManager.Instance.hasAchieve(AchievementManager.Achieve_Modes.allParts);
		if(alreadyDone>0)
			return;

		offset=gIdx;
		alreadyDone=(ktGliderFlags>>offset) & 1;
		if(alreadyDone>0)
			return;

		ktGliderFlags|=(1<<offset);
		PlayerPrefs.SetInt(STR_KT_GLIDERS,ktGliderFlags);

		checkComplete();

	}

	public int hasGlider(int gIdx){
		int res=0;
		res=(ktGliderFlags>>gIdx)&1;
		return res;

	}

	/// <summary>
	/// Returns at the first part type that is not complete. A type is complete when its mask has as
	/// many low bits set as the asset list has entries; with four wheels, bits 0 to 3 must all be
	/// set.
	/// </summary>
	void checkComplete(){
		int number=0;
		int res=0;
		
		number=AssetsHelper.Instance.KtComponents.referWheels.Length;
		res=AchievementManager.Instance.allDone(ktWheelFlags,number);
		if(res<=0)
			return;

		number=AssetsHelper.Instance.KtComponents.referKarts.Length;
		res=AchievementManager.Instance.allDone(ktKartFlags,number);
		if(res<=0)
			return;

		number=AssetsHelper.Instance.KtComponents.referGliders.Length;
		res=AchievementManager.Instance.allDone(ktGliderFlags,number);
		if(res<=0)
			return;

		AchievementManager.Instance.setAchieve(AchievementManager.Achieve_Modes.allParts);
	
	}



}
