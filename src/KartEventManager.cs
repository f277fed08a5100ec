/*
 * Holds one kart's event delegates as public fields, shared by every KartMonoBehaviour on the same
 * GameObject. KartEffect null-checks each field before invoking it.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

/*
 * 此类是因为KartEffect同时存在两个Kart(AI、玩家)共享相同调用而存在.
 * 
 * 如果KartEffect存在多个，本类必须在每个KartEffect脚本基础上挂载一个。
 * */

/// <summary>
/// Kart event manager.
/// </summary>
public class KartEventManager : MonoBehaviour
{
	public Action evtAfterResetPosition;

	public Action<GameEvents.StatusNormal> evtOnGlide;
	public Action<GameEvents.StatusNormal> evtOnDrift;
	public Action<GameEvents.StatusNormal> evtOnMagicCarpet;

	public Action<Items.IUsable> evtOnUseItem;

	public Action evtBeginBoost;
	public Action evtEndBoost;

	public Action<int> evtOnGetGold;
	public Action<Items.IUsable> evtOnGetItem;

	public Action evtOnFlowerJump;
	public Action<Type, List<Transform>> evtOnItemHitEnemies;
	/// <summary>
	/// Raised by KartEffect on wall hits; KartTimeMode subscribes to it.
	/// </summary>
	public Action<KartEffect> evtOnHitWall;

}
