/*
 * Keeps tuning numbers and prefab or effect references for the items in one asset. ItemBomb,
 * ItemFistRocket, ItemLaser, ItemGold and ItemJackInTheBox read it through Items.sItemAttr instead
 * of holding their own values.
 */
using UnityEngine;

public class ItemAttributes : ScriptableObject {
	
	public int			m_AccelerateTireCount			= 3;
	public float		m_AccelerateTireDuration		= 0.5f;
	public float		m_AccelerateTireSpeed			= 20;
	
	public float		m_InvincibilityStarDuration		= 15;
	public float		m_InvincibilityStarSpeed		= 15;
	
	public float		m_JackInTheBoxDuration			= 10;
	public float		m_JackInTheBoxHitDuration		= 1.5f;
	public float		m_JackInTheBoxPlaceZOffset		= 5;
	public float		m_JackInTheBoxDelayUse			= 1;
	
	/// <summary>
	/// ItemFistRocket starts at the minimum speed, adds the acceleration per second each frame and
	/// caps at the maximum. With these defaults it reaches top speed after (25 - 10) / 5 = 3
	/// seconds. The turn speed is in degrees per second, as given to Quaternion.RotateTowards.
	/// </summary>
	public float		m_FistRocketMinSpeed			= 10;
	public float		m_FistRocketMaxSpeed			= 25;
	public float		m_FistRocketAcceleration		= 5;
	public float		m_FistRocketMaxTurnSpeed		= 600;
	public float		m_FistRocketHitDuration			= 0.5f;
	public float		m_FistRocketDelayUse			= 1;
	
	public float		m_SmokeDuration					= 5;
	public float		m_SmokeHitDuration				= 0.5f;
	public float		m_SmokePlaceZOffset				= 5;
	public float		m_SmokeDelayUse					= 1;
	
	public float		m_LaserGunDuration				= 5;
	public float		m_LaserGunHitDuration			= 0.5f;
	public AnimationCurve m_LaserGunEnlargeCurve		= AnimationCurve.Linear(0, -1, 1, 10);
	public float		m_LaserGunEnlargeDuration		= 0.1f;
	public float		m_LaserLaunchMinInterval		= 0.05f;
	/// <summary>
	/// ItemLaser advances the beam tip at this many units per second up to m_LaserDistance and
	/// keeps the beam no longer than m_LaserMaxLength. At the defaults the tip arrives after 2
	/// seconds, and the tail needs about 0.1 seconds more to cover the last 50 units before the
	/// beam destroys itself.
	/// </summary>
	public float		m_LaserSpeed					= 500.0f;
	public float		m_LaserMaxLength				= 50.0f;
	public float		m_LaserDistance					= 1000;
	
	public Vector3		m_BombLaunchSpeed				= new Vector3(0, 10, 20);
	public float		m_BombDuration					= 3;
	public float		m_BombHitDuration				= 0.5f;
	/// <summary>
	/// Compared against Vector3.Distance from the bomb to each kart, so it is a radius in world
	/// units, with the edge included.
	/// </summary>
	public float		m_BombExplodeRange				= 10;
	public float		m_BombDelayUse					= 1;
	
	public float		m_MagicCarpetSpeed				= 40;
	public float		m_MagicCarpetDuration			= 3;
	public float		m_MagicCarpetHeight				= 10;
	
	/// <summary>
	/// Four groups of per-item values, one group per rank bucket. The eight values in a group do
	/// not add to a fixed total: First sums to 10, Last to 35, Forward to 22 and Later to 32.
	/// </summary>
	public float		m_AccelerateTireFirstRankProbability		= 1;
	public float		m_InvincibilityStarFirstRankProbability		= 1;
	public float		m_JackInTheBoxFirstRankProbability			= 1;
	public float		m_FistRocketFirstRankProbability			= 2;
	public float		m_SmokeFirstRankProbability					= 1;
	public float		m_LaserGunFirstRankProbability				= 1;
	public float		m_BombFirstRankProbability					= 2;
	public float		m_MagicCarpetFirstRankProbability			= 1;
	public float		m_AccelerateTireLastRankProbability			= 8;
	public float		m_InvincibilityStarLastRankProbability		= 6;
	public float		m_JackInTheBoxLastRankProbability			= 3;
	public float		m_FistRocketLastRankProbability				= 4;
	public float		m_SmokeLastRankProbability					= 2;
	public float		m_LaserGunLastRankProbability				= 6;
	public float		m_BombLastRankProbability					= 4;
	public float		m_MagicCarpetLastRankProbability			= 2;
	public float		m_AccelerateTireForwardRankProbability		= 6;
	public float		m_InvincibilityStarForwardRankProbability	= 8;
	public float		m_JackInTheBoxForwardRankProbability		= 1;
	public float		m_FistRocketForwardRankProbability			= 1;
	public float		m_SmokeForwardRankProbability				= 1;
	public float		m_LaserGunForwardRankProbability			= 2;
	public float		m_BombForwardRankProbability				= 1;
	public float		m_MagicCarpetForwardRankProbability			= 2;
	public float		m_AccelerateTireLaterRankProbability		= 3;
	public float		m_InvincibilityStarLaterRankProbability		= 1;
	public float		m_JackInTheBoxLaterRankProbability			= 8;
	public float		m_FistRocketLaterRankProbability			= 1;
	public float		m_SmokeLaterRankProbability					= 8;
	public float		m_LaserGunLaterRankProbability				= 1;
	public float		m_BombLaterRankProbability					= 8;
	public float		m_MagicCarpetLaterRankProbability			= 2;
	
	/// <summary>
	/// These four values sum to 11.3, not to 1 or 100.
	/// </summary>
	public float		m_Gold10Probability 			= 8;
	public float		m_Gold50Probability 			= 2;
	public float		m_Gold100Probability			= 1;
	public float		m_Gold500Probability 			= 0.3f;
	
	public ParticleSystem 	m_InvincibilityStarEffect;
	
	public GameObject		m_JackInTheBoxPrefab;
	/// <summary>
	/// This prefab must carry a DestroyAfterSeconds component, because ItemJackInTheBox sets its
	/// mSeconds to m_JackInTheBoxHitDuration on each instance.
	/// </summary>
	public ParticleSystem 	m_JackInTheBoxHitEffect;
	
	public GameObject 		m_FistRocketPrefab;
	public ParticleSystem 	m_FistRocketHitEffect;
	
	public GameObject 		m_SmokePrefab;
	
	/// <summary>
	/// Typed as ItemLaser, so instantiating it returns the laser component directly.
	/// </summary>
	public ItemLaser		m_LaserPrefab;
	public ParticleSystem	m_LaserGunHitEffect;

	public GameObject 		m_BombPrefab;
	public ParticleSystem 	m_BombExplodeEffect;
	
	public GameObject 		m_MagicCarpetPrefab;
	public ParticleSystem 	m_MagicCarpetExplEffect;
	
	public ParticleSystem	m_BubbleHitEffect;
	
	public ParticleSystem 	m_GoldGetEffect;
	public ParticleSystem 	m_GoldLoseEffect;
	public GameObject		m_Gold10Prefab;
	public GameObject		m_Gold50Prefab;
	public GameObject		m_Gold100Prefab;
	public GameObject		m_Gold500Prefab;
	
	public ParticleSystem 	m_GoldP500Effect;
	public ParticleSystem 	m_GoldM300Effect;
	public ParticleSystem 	m_TimeModeP3Effect;
	public ParticleSystem 	m_TimeModeM1Effect;
	public ParticleSystem 	m_ClockGetEffect;
	
	public ParticleSystem 	m_WfxBloom;
	public ParticleSystem 	m_WfxEnterBody;
	public ParticleSystem 	m_WfxEnterWorld;
	public ParticleSystem 	m_WfxExitWorld;
	public ParticleSystem 	m_WfxInsideBody;
	public ParticleSystem 	m_SfxBloom;
	
	public ParticleSystem 	m_KfxHitObstacle;
	public ParticleSystem 	m_KfxHitKart;
	public ParticleSystem 	m_FxSnowflake;
	
	public CameraFollowCommon m_CameraFollowCommon;
	public CameraFollowLookAt m_CameraFollowLookAt;
	public CameraFollowSmooth m_CameraFollowSmooth;
	
	public CameraFollowCommon m_CameraFollowMainMenu;
	
	/// <summary>
	/// DestroyAfterSeconds.mSeconds is non-serialized and starts at 0. A spawned copy therefore
	/// destroys itself on its first unpaused frame unless the spawner sets mSeconds first.
	/// </summary>
	public DestroyAfterSeconds m_FxChomperHit;
	
	public ParticleSystem	m_GfxGrass;
	public ParticleSystem	m_GfxSnow;
	public ParticleSystem	m_GfxDust;
}
