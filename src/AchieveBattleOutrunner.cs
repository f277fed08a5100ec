/*
 * Zeroes a counter and records the rank when a drift begins; update takes a rank and does nothing
 * with it.
 */
using UnityEngine;

/// <summary>
/// 超车成就
/// </summary>
public class AchieveBattleOutrunner
{
    public AchieveBattleOutrunner()
    {
    }

    public void beginDrift(int rank)
    {
        outRunners = 0;
        beginRank = rank;
    }

    public void update(int rank)
    {
    }

    private int outRunners = 0;

    private int beginRank = 0;
}
