/*
 * Tracks which driver roles the player has used as one bit each in a single int saved in
 * PlayerPrefs. Once the low bits for every role prefab are set, it grants the useAllRoles
 * achievement. Call loadRoles before doneRole, so that new bits are OR-ed onto the saved value
 * rather than onto zero.
 */
using UnityEngine;

/// <summary>
/// 全部车手
/// </summary>
public class AchieveAllDrivers
{
    private const string STR_ROLES = "ach_roles";

    private int roleFlags = 0;

    public AchieveAllDrivers()
    {

    }

    public void loadRoles()
    {
        roleFlags = PlayerPrefs.GetInt(STR_ROLES, 0);
    }

    public void clear()
    {
        roleFlags = 0;
    }

    public void doneRole(int rIdx)
    {
        int flagValue = 0;
        int tRIdx = 0;

        tRIdx = rIdx;
        // Bit rIdx marks that role. For example, rIdx 3 reads (flags >> 3) & 1. A role that is
        // already set returns early, with no save and no completion check.
        flagValue = ((roleFlags >> tRIdx) & 1);
        if (flagValue > 0)
        {
            return;
        }

        roleFlags |= (1 << tRIdx);
        PlayerPrefs.SetInt(STR_ROLES, roleFlags);

        checkComplete();
    }

    private void checkComplete()
    {
        int roleNum = 0;
        int funFlag = 0;
        int tFlag = 0;

        // Checks bits 0 to N-1, where N is the number of role prefabs. With zero prefabs the loop
        // never runs and the achievement is granted at once.
        roleNum = KartFactory.Instance.prefabRoles.Length;
        funFlag = roleFlags;
        for (; roleNum > 0; roleNum--)
        {
            tFlag = (funFlag & 1);
            if (tFlag <= 0)
            {
                return;
            }
            funFlag >>= 1;
        }
        AchievementManager.Instance.setAchieve(AchievementManager.Achieve_Modes.useAllRoles);
    }
}
