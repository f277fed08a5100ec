/*
 * Scene-held HUD references grouped by game mode. getModeRef maps a ModeNameRefs.G_Def value to
 * its serialized group and returns it as the ModeRef base, which holds the group's root transform.
 * The concrete types add first- and second-player labels and sprites, and the survival group also
 * carries gap, urgency, an urgency color, role roots and a bomb controller.
 */
using System;
using UnityEngine;

public class UIModeRefHelper : MonoBehaviour
{
	public ModeRef getModeRef(ModeNameRefs.G_Def mode)
	{
		switch (mode) {
		case ModeNameRefs.G_Def.Laps:
			return this.mLapsRef;
		case ModeNameRefs.G_Def.Time:
			return this.mTimeRef;
		case ModeNameRefs.G_Def.Gold:
			return this.mGoldRef;
		case ModeNameRefs.G_Def.Boss:
			return this.mBossRef;
		case ModeNameRefs.G_Def.Survival:
			return this.mSurvivalRef;
		}
		// A mode value without a case returns null, so callers must check the result before using
		// modeRoot.
		return null;
	}

	public LapsRef mLapsRef;

	public TimeRef mTimeRef;

	public GoldRef mGoldRef;

	public BossRef mBossRef;

	public SurvivalRef mSurvivalRef;
}
[Serializable]
public class ModeRef
{
	public Transform modeRoot;
}
[Serializable]
public class LapsRef : ModeRef
{
	public UILabel p1TxtTime;

	public UILabel p1TxtLaps;

	public UISprite p1SprRank;

	public UILabel p2TxtTime;

	public UILabel p2TxtLaps;

	public UISprite p2SprRank;
}
[Serializable]
public class TimeRef : ModeRef
{
	public UILabel p1TxtTime;

	public UILabel p1TxtLaps;

	public UISprite p1SprRank;

	public UILabel p2TxtTime;

	public UILabel p2TxtLaps;

	public UISprite p2SprRank;
}
[Serializable]
public class GoldRef : ModeRef
{
	public UILabel p1TxtTime;

	public UILabel p1TxtGold;

	public UILabel p2TxtTime;

	public UILabel p2TxtGold;
}
[Serializable]
public class BossRef : ModeRef
{
	public UILabel p1TxtTime;

	public UILabel p1TxtLaps;

	public UISprite p1SprRank;

	public UILabel p2TxtTime;

	public UILabel p2TxtLaps;

	public UISprite p2SprRank;
}
[Serializable]
public class SurvivalRef : ModeRef
{
	/// <summary>
	/// These defaults apply only until the serialized values set in the Inspector replace them.
	/// </summary>
	public float gap = 60f;

	public float urgency = 5f;

	public Color urgencyColor = Color.red;

	public Transform rootRoles;

	public Transform lastRoleRoot;

	public UIBombController bombController;

	public UILabel p1TxtBlast;

	public UISprite p1SprRank;

	public UILabel p2TxtBlast;

	public UISprite p2SprRank;
}
