/*
 * Drives the rider's Animator from kart events: item use, boost starts and enemy hits set the
 * "playing" flag and the "animId" integer. Every frame, the steering scale also sets a second
 * layer's weight and blend. Start caches a hash of "BaseLayer.<name>" for each Role_Anims value
 * and subscribes the handlers, which OnDestroy removes. Update uses the idle hash to see that a
 * triggered clip has started, then clears the flag so it does not play again.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using static Items;

public class RoleAnimController : KartMonoBehaviour {
	/// <summary>
	/// Values are cast to int for animId, and their names build the state hashes. number is the
	/// count, not a clip, so new entries must go before it.
	/// </summary>
	public enum Role_Anims{
		idle,
		/// <summary>
		/// 扔物品
		/// </summary>
		throwItem,
		/// <summary>
		/// 加速
		/// </summary>
		accelerate,
		/// <summary>
		/// 开心
		/// </summary>
		happy,
		shake,
		turnback,
		number
	}
	private const string Base_Layer="BaseLayer.";
	private const string Var_AnimId="animId";
	private const string Var_Playing="playing";
	private const string Var_Steer="steer";
	private enum Rc_Status{
		Idle,
		Play,
		InTransition
	}
    private Rc_Status mStatus;
    public Animator roleAnimator;
    private List<int> mCachedNameHash;
	private KartControl mKtControl;
	private NSRouteController mRoute;
	protected override void Awake () {
		base.Awake();
		mKtControl = GetComponent<KartControl>();
		mRoute = GetComponent<NSRouteController>();
	}
	// Use this for initialization
	void Start () {
        mStatus = Rc_Status.Idle;
        cachedNameHash();
		mEventDispatcher.evtOnUseItem+=onUseItem;
        mEventDispatcher.evtBeginBoost += onBeginBoost;
        mEventDispatcher.evtEndBoost += onEndBoost;
		mEventDispatcher.evtOnItemHitEnemies += onItemHitEnemies;
	}
	void OnDestroy()
	{
		mEventDispatcher.evtOnUseItem-=onUseItem;
        mEventDispatcher.evtBeginBoost -= onBeginBoost;
        mEventDispatcher.evtEndBoost -= onEndBoost;
		mEventDispatcher.evtOnItemHitEnemies-=onItemHitEnemies;
	}
	// Update is called once per frame
	void Update () {
        int idleNameHash=0;
        switch(mStatus){
            case Rc_Status.Idle:
                // Clears any "playing" flag left set while no animation is being tracked.
                if(roleAnimator.GetBool(Var_Playing)){
                    stopAnim();
                }
                break;
            case Rc_Status.Play:
                   // Once the base-layer state is no longer idle, the triggered clip has begun, so
                   // the flag is dropped and tracking stops.
                   AnimatorStateInfo animInfo = roleAnimator.GetCurrentAnimatorStateInfo(0);
                   idleNameHash =mCachedNameHash[0];
                   if(idleNameHash !=  animInfo.nameHash){
                    stopAnim();
                    mStatus = Rc_Status.Idle;
                };
                break;
            case Rc_Status.InTransition:
                break;
        }
        updateRoleAnimation();
	}
	/// <summary>
	/// 播放动画
	/// </summary>
	public void playAnim(Role_Anims anim)
	{
        roleAnimator.SetBool(RoleAnimController.Var_Playing,true);
        roleAnimator.SetInteger(RoleAnimController.Var_AnimId, (int)anim);

        mStatus = Rc_Status.Play;
	}
	public void stopAnim()
	{
        roleAnimator.SetBool(RoleAnimController.Var_Playing,false);
	}
	public void playTurnAnim(float  steer){
        // value = steer + 1 and delta = |steer|. For example, steer −0.5 gives a blend of 0.25 and
        // a layer weight of 0.5; any |steer| below 0.2 hides the layer.
        float value = steer + 1;
        float delta  = Mathf.Abs(1 - value) ;
        if(delta < 0.2f){
            roleAnimator.SetLayerWeight(1, 0);
        }else{
            roleAnimator.SetFloat(RoleAnimController.Var_Steer,value / 2);
            roleAnimator.SetLayerWeight(1,delta);
        }
    }

    /// <summary>
    /// 更新角色动画.
    /// </summary>
    void updateRoleAnimation(){
		if (null!=mKtControl)
		{
			playTurnAnim(mKtControl.getSteerScale);
		}
    }
	void onUseItem(IUsable  item)
	{
		if (item is FistRocket)
		{
			playAnim(Role_Anims.throwItem);
		}
		else if (item is Bomb)
		{
			// Karts with Rank above 0 throw the bomb; the others turn back.
			if (mRoute.Rank > 0 )
            {
				playAnim(Role_Anims.throwItem);
            }else{
                playAnim(Role_Anims.turnback);
            }
		}
		else if (item is JackInTheBox || item is Smoke)
		{
			playAnim(Role_Anims.turnback);
		}
	}
    void onBeginBoost()
    {
        playAnim(Role_Anims.accelerate);
    }
	void onItemHitEnemies(Type itemType, List<Transform>hits)
	{
		int num = hits.Count;
		foreach(Transform ckHit in hits)
		{
			// Each hit kart plays shake on its own controller; transforms without one are skipped.
			RoleAnimController aniC = ckHit.GetComponent<RoleAnimController>();
			if (null != aniC)
			{
				aniC.playAnim(Role_Anims.shake);
			}
		}
	}
    void onEndBoost()
    {
    }
    /// <summary>
    /// The list index matches the enum value, so entry 0 is the idle hash that Update compares
    /// against.
    /// </summary>
    void cachedNameHash(){
        int i=0,size=0;
        Role_Anims anim=Role_Anims.idle;
        string animName;
        mCachedNameHash = new List<int>();
        size = (int) Role_Anims.number;
        for(i=0;i < size;i++){
            anim = (Role_Anims)i;
            animName = Base_Layer + anim;
            mCachedNameHash.Add(Animator.StringToHash(animName));
        }
    }
}
