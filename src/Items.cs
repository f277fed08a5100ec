/*
 * Defines the race pickups as IUsable objects and picks one for a kart by race position. The
 * static constructor loads ownerless prototype instances into four weighted pools, using weights
 * from the ItemAttr resource. ChooseItem draws from the pool that matches the rank and game mode,
 * then returns Clone(kart), so the caller gets an instance bound to that kart's components. Use
 * performs the effect. The box, rocket, smoke and bomb first pass through DelayUse, which routes
 * the press through a per-kart ItemDelayUse component. A weighted list of gold prefabs is built
 * alongside the item pools.
 */
using UnityEngine;

/// <summary>
/// Items: 所有道具
/// </summary>
public static class Items
{
    // Interface: IUsable 所有可使用物件的纯虚类
    public interface IUsable
    {
        /// <summary>
        /// AccelerateTire returns true only when its last charge is spent, and LaserGun returns
        /// false on every call. The four delayed items return false when DelayUse reports Occupied.
        /// The other results are true.
        /// </summary>
        bool Use();
        /// <summary>
        /// Builds a fresh instance bound to the components of go; ChooseItem calls this on the
        /// ownerless prototypes so each kart gets its own state.
        /// </summary>
        IUsable Clone(GameObject go);
    }

    // 加速轮胎 AccelerateTire: IUsable
    public class AccelerateTire : IUsable
    {
        /// <summary>
        /// Charges left: it starts at m_AccelerateTireCount through the public constructor or
        /// Clone, or at 1 through GetOne.
        /// </summary>
        private int mCount;
        private KartEffect mOwner;
        /// <summary>
        /// Item slot UI from the kart's KartScreenReference; it stays null for karts without one,
        /// and the UI updates are then skipped.
        /// </summary>
        private ItemUIContainer mItemUIContainer;

        public AccelerateTire(KartEffect owner)
            : this(owner, sItemAttr.m_AccelerateTireCount)
        { }

        /// <summary>
        /// Accepts a null owner so the static prototype can be built before any kart exists; the UI
        /// lookup only runs for a real owner.
        /// </summary>
        private AccelerateTire(KartEffect owner, int count)
        {
            this.mCount = count;
            this.mOwner = owner;
            if (owner != null)
            {
                KartScreenReference ksr = mOwner.GetComponent<KartScreenReference>();
                if (ksr != null)
                {
                    mItemUIContainer = ksr.mItemSlot;
                }
            }
        }

        /// <summary>
        /// Each call boosts, spends one charge and reports the new count to the slot UI. Example:
        /// starting at 3 charges, the calls return false, false, true.
        /// </summary>
        public bool Use()
        {
            mOwner.BeginBoost(sItemAttr.m_AccelerateTireSpeed, sItemAttr.m_AccelerateTireDuration);
            mCount--;
            if (mItemUIContainer != null)
            {
                mItemUIContainer.Consume(mCount);
            }
            return mCount == 0;
        }

        /// <summary>
        /// Goes through the public constructor, so a clone starts with the configured charge count,
        /// not the prototype's current mCount.
        /// </summary>
        public IUsable Clone(GameObject go)
        {
            return new AccelerateTire(go.GetComponent<KartEffect>());
        }

        /// <summary>
        /// Adds a charge only in Time mode; in other modes the count is returned unchanged.
        /// </summary>
        public int Append()
        {
            if (KartGameManager.sInstance.GMode == ModeNameRefs.G_Def.Time)
                mCount += 1;
            return mCount;
        }

        /// <summary>
        /// Builds a single-charge tire, apart from the configured count used by Clone.
        /// </summary>
        public static AccelerateTire GetOne(GameObject go)
        {
            return new AccelerateTire(go.GetComponent<KartEffect>(), 1);
        }
    }

    // 无敌星 InvincibilityStar: IUsable
    public class InvincibilityStar : IUsable
    {
        private KartEffect mOwner;

        public InvincibilityStar(KartEffect owner)
        {
            this.mOwner = owner;
        }

        /// <summary>
        /// The leader (rank 0) gets no speed boost but still receives the effect, the invincibility
        /// and the sound. The effect lifetime, the invincibility and the loop sound are all given
        /// m_InvincibilityStarDuration.
        /// </summary>
        public bool Use()
        {
            if (mOwner.GetComponent<NSRouteController>().Rank > 0)
                // 第一名不加速
                mOwner.BeginBoost(sItemAttr.m_InvincibilityStarSpeed, sItemAttr.m_InvincibilityStarDuration);

            Transform meTrans = mOwner.transform;
            // 特效
            ParticleSystem effect = GameObject.Instantiate(sItemAttr.m_InvincibilityStarEffect) as ParticleSystem;
            Transform effTrans = effect.transform;
            // Parenting the effect to the kart makes it follow the kart for its whole lifetime.
            effTrans.parent = meTrans;
            effTrans.localPosition = new Vector3(0f, 0.5f, 0f);
            effTrans.localRotation = Quaternion.Euler(-90f, 0f, 0f);
            effTrans.GetComponent<DestroyAfterSeconds>().mSeconds = sItemAttr.m_InvincibilityStarDuration;

            mOwner.BeginInvincibility(sItemAttr.m_InvincibilityStarDuration, this);
            AudioManager.sInstance.PlaySound(meTrans, AudioManager.sInstance.mAudioReference.sfx29_invic_star_loop, sItemAttr.m_InvincibilityStarDuration);
            return true;
        }

        public IUsable Clone(GameObject go)
        {
            return new InvincibilityStar(go.GetComponent<KartEffect>());
        }
    }

    // 怪盒子 JackInTheBox: IUsable
    public class JackInTheBox : IUsable
    {
        private Transform mOwner;

        public JackInTheBox(Transform owner)
        {
            this.mOwner = owner;
        }

        public bool Use()
        {
            // 操作冷却时间
            ItemDelayUse.Status result = DelayUse(mOwner.gameObject, this, sItemAttr.m_JackInTheBoxDelayUse);
            // Empty from DelayUse returns true with nothing placed, and Occupied returns false.
            // Any other status falls through and places the box.
            if (result == ItemDelayUse.Status.Empty)
                return true;
            else if (result == ItemDelayUse.Status.Occupied)
                return false;

            // The position uses the full forward vector, so on a slope the box is offset along the
            // incline. y is zeroed only afterwards, for the rotation, so the box faces the heading
            // horizontally and stands upright.
            Vector3 offset = mOwner.forward;
            Vector3 position = mOwner.position + sItemAttr.m_JackInTheBoxPlaceZOffset * offset;
            offset.y = 0f;
            GameObject go = GameObject.Instantiate(sItemAttr.m_JackInTheBoxPrefab, position, Quaternion.LookRotation(offset)) as GameObject;

            // The prefab must carry DestroyAfterSeconds, since the GetComponent result is used
            // without a null check.
            go.GetComponent<DestroyAfterSeconds>().mSeconds = sItemAttr.m_JackInTheBoxDuration;
            AudioManager.sInstance.PlaySound(position, AudioManager.sInstance.mAudioReference.sfx18_throw_JIB);
            return true;
        }

        public IUsable Clone(GameObject go)
        {
            return new JackInTheBox(go.transform);
        }
    }

    // 火箭弹 FistRocket: IUsable
    public class FistRocket : IUsable
    {
        private Transform mOwner;

        public FistRocket(Transform owner)
        {
            this.mOwner = owner;
        }

        public bool Use()
        {
            // 操作冷却时间
            ItemDelayUse.Status result = DelayUse(mOwner.gameObject, this, sItemAttr.m_FistRocketDelayUse);
            // Uses the same DelayUse gate as JackInTheBox, with m_FistRocketDelayUse.
            if (result == ItemDelayUse.Status.Empty)
                return true;
            else if (result == ItemDelayUse.Status.Occupied)
                return false;

            // The target is looked up by index into Karts. Rank 3 aims at index 2, and rank 0 aims
            // at index 1. A lone kart (rank 0, Count 1) leaves the target null, and the rocket
            // receives it that way.
            int rank = mOwner.GetComponent<NSRouteController>().Rank;
            Transform target = null;
            // 攻击前一名，第一攻击第二名
            if (rank > 0)
                target = KartGameManager.sInstance.Karts[rank - 1].transform;
            else if (rank + 1 < KartGameManager.sInstance.Karts.Count)
                target = KartGameManager.sInstance.Karts[rank + 1].transform;
            // 生成实体
            Vector3 position = mOwner.position + mOwner.up;
            // Spawned one unit along the kart's up axis and aimed halfway between up and forward,
            // which is 45° above the kart's heading.
            GameObject go = GameObject.Instantiate(sItemAttr.m_FistRocketPrefab, position, Quaternion.LookRotation(mOwner.up + mOwner.forward)) as GameObject;
            // 初始化
            ItemFistRocket item = go.GetComponent<ItemFistRocket>();
            item.mTargetTransform = target;
            item.mOwner = mOwner.GetComponent<KartEventManager>();

            Transform r = go.transform;

            // 火箭提示
            KartScreenReference ksr = target != null ? target.GetComponent<KartScreenReference>() : null;
            if (ksr != null)
            {
                FistRocketHintEffect hint = GameObject.Instantiate(KartGameManager.sInstance.m_FistRocketHintEffectPrefab) as FistRocketHintEffect;
                Transform hintTrans = hint.transform;
                // Setting the parent keeps the world scale, so the local scale is reset to one
                // under the UI panel.
                hintTrans.parent = KartGameManager.sInstance.m_UIPanel;
                hintTrans.localScale = Vector3.one;

                item.mHintEffect = hint;

                hint.m_Camera = ksr.mFollowedCamera.m_Camera;
                hint.m_Player = target;
                hint.m_Rocket = r;
            }
            AudioManager.sInstance.PlaySound(position, AudioManager.sInstance.mAudioReference.sfx20_launch_rocket);
            // The loop sound is attached to the rocket transform, so it moves with the rocket
            // rather than staying at the launch point.
            AudioManager.sInstance.PlaySound(r, AudioManager.sInstance.mAudioReference.sfx21_rocket_loop, -1);
            return true;
        }

        public IUsable Clone(GameObject go)
        {
            return new FistRocket(go.transform);
        }
    }

    // 烟雾  Smoke: IUsable
    public class Smoke : IUsable
    {
        private Transform mOwner;

        public Smoke(Transform owner)
        {
            this.mOwner = owner;
        }

        public bool Use()
        {
            // 操作冷却时间
            ItemDelayUse.Status result = DelayUse(mOwner.gameObject, this, sItemAttr.m_SmokeDelayUse);
            // Uses the same DelayUse gate as JackInTheBox, with m_SmokeDelayUse.
            if (result == ItemDelayUse.Status.Empty)
                return true;
            else if (result == ItemDelayUse.Status.Occupied)
                return false;

            // Smoke is offset along the kart's forward axis but spawned with identity rotation, so
            // its orientation ignores the kart's heading.
            Vector3 position = mOwner.position + sItemAttr.m_SmokePlaceZOffset * mOwner.forward;
            GameObject go = GameObject.Instantiate(sItemAttr.m_SmokePrefab, position, Quaternion.identity) as GameObject;

            go.GetComponent<DestroyAfterSeconds>().mSeconds = sItemAttr.m_SmokeDuration;
            AudioManager.sInstance.PlaySound(position, AudioManager.sInstance.mAudioReference.sfx23_throw_smoke);
            return true;
        }

        public IUsable Clone(GameObject go)
        {
            return new Smoke(go.transform);
        }
    }

    // 蓝鬼幻波 LaserGun: IUsable
    public class LaserGun : IUsable
    {
        private KartEffect mOwner;
        /// <summary>
        /// Holds the ItemLaserGun components from the owner's m_LaserGuns. It stays null until the
        /// first Use, which makes it the set-up-done flag.
        /// </summary>
        private ItemLaserGun[] mLaserGuns;
        /// <summary>
        /// Reference time for throttling: LaunchLaser fires only once m_LaserLaunchMinInterval has
        /// passed since this value.
        /// </summary>
        private float mLastLaunchTime;
        private ItemUIContainer mItemUIContainer;

        public LaserGun(KartEffect owner)
        {
            this.mOwner = owner;
            mLaserGuns = null;
        }

        /// <summary>
        /// The first call attaches an ItemLaserGunController whose mSeconds covers the enlarge
        /// phase plus the firing phase. It also tints the slot count with the cooldown colour,
        /// gathers the gun components and calls BeginLaserGun. Every call, the first included, then
        /// tries one volley.
        /// </summary>
        public bool Use()
        {
            if (mLaserGuns == null)
            {
                ItemLaserGunController control = mOwner.gameObject.AddComponent<ItemLaserGunController>();
                control.mSeconds = sItemAttr.m_LaserGunDuration + sItemAttr.m_LaserGunEnlargeDuration;
                control.mKartEffect = mOwner;
                KartScreenReference ksr = mOwner.GetComponent<KartScreenReference>();
                if (ksr != null)
                {
                    mItemUIContainer = ksr.mItemSlot;
                    control.mItemUIContainer = ksr.mItemSlot;
                    ksr.mItemSlot.SetCountColor(ItemUIContainer.sCooldownLabelColor);
                }
                // A null m_LaserGuns gives an empty array, so set-up still completes and later
                // volleys fire nothing.
                mLaserGuns = new ItemLaserGun[mOwner.m_LaserGuns == null ? 0 : mOwner.m_LaserGuns.Length];
                for (int i = 0; i != mLaserGuns.Length; i++)
                {
                    mLaserGuns[i] = mOwner.m_LaserGuns[i].GetComponent<ItemLaserGun>();
                }
                // Setting the reference time in the future delays the first volley past the
                // enlarge phase. Example: enlarge 0.5 s, interval 0.2 s and a first Use at t = 10
                // give an earliest volley at t = 10.7.
                mLastLaunchTime = Time.time + sItemAttr.m_LaserGunEnlargeDuration;
                mOwner.BeginLaserGun();
            }
            LaunchLaser();
            return false;
        }

        /// <summary>
        /// Fires all guns together and spends one UI charge per volley. Presses within the interval
        /// do nothing, so repeated presses are throttled to one volley per
        /// m_LaserLaunchMinInterval.
        /// </summary>
        private void LaunchLaser()
        {
            if (Time.time - mLastLaunchTime >= sItemAttr.m_LaserLaunchMinInterval)
            {
                foreach (ItemLaserGun lg in mLaserGuns)
                {
                    lg.LaunchLaser();
                }
                if (mItemUIContainer != null)
                {
                    mItemUIContainer.Consume();
                }
                mLastLaunchTime = Time.time;
            }
        }

        public IUsable Clone(GameObject go)
        {
            return new LaserGun(go.GetComponent<KartEffect>());
        }
    }

    // 炸弹 Bomb: IUsable
    public class Bomb : IUsable
    {
        private Transform mOwner;

        public Bomb(Transform owner)
        {
            this.mOwner = owner;
        }

        public bool Use()
        {
            // 操作冷却时间
            ItemDelayUse.Status result = DelayUse(mOwner.gameObject, this, sItemAttr.m_BombDelayUse);
            // Uses the same DelayUse gate as JackInTheBox, with m_BombDelayUse.
            if (result == ItemDelayUse.Status.Empty)
                return true;
            else if (result == ItemDelayUse.Status.Occupied)
                return false;

            Vector3 position = mOwner.position + mOwner.up;
            // The leader throws straight up along its up axis at the magnitude of
            // m_BombLaunchSpeed, ignoring its own motion. Other karts add m_BombLaunchSpeed,
            // rotated into the kart's frame, to the kart's current velocity. Example: (0, 3, 4)
            // gives the leader 5 units/s upward.
            GameObject go = GameObject.Instantiate(sItemAttr.m_BombPrefab, position, Quaternion.identity) as GameObject;
            // 领先的使用炸弹没有速度近可取消
            if (mOwner.GetComponent<NSRouteController>().Rank == 0)
                go.rigidbody.velocity = mOwner.up * sItemAttr.m_BombLaunchSpeed.magnitude;
            else
                go.rigidbody.velocity = mOwner.rigidbody.velocity + mOwner.rotation * sItemAttr.m_BombLaunchSpeed;

            // The bomb receives its lifetime and the thrower's transform.
            ItemBomb bomb = go.GetComponent<ItemBomb>();
            bomb.mSeconds = sItemAttr.m_BombDuration;
            bomb.mOwner = mOwner;

            AudioManager.sInstance.PlaySound(position, AudioManager.sInstance.mAudioReference.sfx17_throw_item);
            return true;
        }

        public IUsable Clone(GameObject go)
        {
            return new Bomb(go.transform);
        }
    }

    // 魔法地毯 MagicCarpet: IUsable
    public class MagicCarpet : IUsable
    {
        private Transform mOwner;

        public MagicCarpet(Transform owner)
        {
            this.mOwner = owner;
        }

        /// <summary>
        /// Puts the kart onto a carpet: it hides the kart's child objects, spawns the carpet under
        /// the kart and moves the character model onto it. It then makes the body kinematic, grants
        /// invincibility with no time limit, freezes control, disables DontThrough, swaps the
        /// camera follower and raises evtOnMagicCarpet Begin. None of these steps is reversed in
        /// this method.
        /// </summary>
        public bool Use()
        {
            // The children are hidden before the carpet is parented, so the new carpet is not
            // among them.
            foreach (Transform t in mOwner)
            {
                t.gameObject.SetActive(false);
            }
            GameObject go = GameObject.Instantiate(sItemAttr.m_MagicCarpetPrefab) as GameObject;
            Transform r = go.transform;
            r.parent = mOwner;
            r.localPosition = Vector3.up;
            r.localRotation = Quaternion.identity;
            // Setting the parent keeps the world scale, so the prefab's own local scale is copied
            // back.
            r.localScale = sItemAttr.m_MagicCarpetPrefab.transform.localScale;
            KartMaker kartMaker = mOwner.GetComponent<KartMaker>();
            // m_SkRole is filled lazily from the first child of m_SkMeshRole and reused on later
            // uses.
            if (kartMaker.m_SkRole == null)
                kartMaker.m_SkRole = kartMaker.m_SkMeshRole.GetChild(0);
            // The character model is moved under the carpet at its origin so it rides along with
            // it.
            kartMaker.m_SkRole.parent = r;
            kartMaker.m_SkRole.localPosition = Vector3.zero;
            ParticleSystem ps = GameObject.Instantiate(sItemAttr.m_MagicCarpetExplEffect) as ParticleSystem;
            Transform psr = ps.transform;
            psr.parent = r;
            psr.localPosition = Vector3.zero;
            psr.localRotation = Quaternion.Euler(-90f, 0f, 0f);
            go.GetComponent<ItemMagicCarpet>().Init(mOwner);
            // A kinematic body is no longer moved by physics.
            mOwner.rigidbody.isKinematic = true;
            mOwner.GetComponent<KartEffect>().BeginInvincibility(float.PositiveInfinity, this);
            KartControl control = mOwner.GetComponent<KartControl>();
            control.BeginFreeze();
            control.ResetSteerScale();
            mOwner.GetComponent<DontThrough>().enabled = false;
            KartScreenReference ksr = mOwner.GetComponent<KartScreenReference>();
            if (ksr != null)
            {
                ksr.mFollowedCamera.follower = new CameraFollowSmoothRun(); // 使载具倾斜时相机仍然保持
            }
            KartEventManager kem = mOwner.GetComponent<KartEventManager>();
            // The event is raised only when a KartEventManager exists and has a subscriber.
            if (kem != null && kem.evtOnMagicCarpet != null)
                kem.evtOnMagicCarpet(GameEvents.StatusNormal.Begin);
            AudioManager.sInstance.PlaySound(r.position, AudioManager.sInstance.mAudioReference.sfx27_magic_carpet_start);
            AudioManager.sInstance.PlaySound(mOwner, AudioManager.sInstance.mAudioReference.sfx28_magic_carpet_loop, -1f);
            return true;
        }

        public IUsable Clone(GameObject go)
        {
            return new MagicCarpet(go.transform);
        }
    }

    /// <summary>
    /// The item attribute asset is loaded from Resources by name. Every item and the static
    /// constructor read it, so it must load as an ItemAttributes asset.
    /// </summary>
    public static ItemAttributes sItemAttr = (Resources.Load("ItemAttr")) as ItemAttributes;
    /// <summary>
    /// Four weighted pools by position: first place, last place, Forward for rank &gt;= count / 2
    /// and Later below that. See ChooseItem.
    /// </summary>
    public static WeightedList<IUsable> sFirstRankItemChoice = new WeightedList<IUsable>();
    public static WeightedList<IUsable> sLastRankItemChoice = new WeightedList<IUsable>();
    public static WeightedList<IUsable> sForwardRankItemChoice = new WeightedList<IUsable>();
    public static WeightedList<IUsable> sLaterRankItemChoice = new WeightedList<IUsable>();

    /// <summary>
    /// Ownerless prototypes that fill the pools and are only cloned. AccelerateTire's constructor
    /// reads sItemAttr, which works because field initializers run in textual order and sItemAttr
    /// is declared first.
    /// </summary>
    public static IUsable sItemAccelerateTire = new AccelerateTire(null);
    public static IUsable sItemInvincibilityStar = new InvincibilityStar(null);
    public static IUsable sItemJackInTheBox = new JackInTheBox(null);
    public static IUsable sItemFistRocket = new FistRocket(null);
    public static IUsable sItemSmoke = new Smoke(null);
    public static IUsable sItemLaserGun = new LaserGun(null);
    public static IUsable sItemBomb = new Bomb(null);
    public static IUsable sItemMagicCarpet = new MagicCarpet(null);

    /// <summary>
    /// Weighted gold prefabs, built at the end of the static constructor.
    /// </summary>
    public static WeightedList<GameObject> sGoldChoice;

    /// <summary>
    /// Init all item's probability
    /// </summary>
    static Items()
    {
        // Each item joins a pool only with a weight above zero, so a pool whose weights are all
        // zero or negative stays empty.
        if (sItemAttr.m_AccelerateTireFirstRankProbability > 0f)
            sFirstRankItemChoice.Add(sItemAccelerateTire, sItemAttr.m_AccelerateTireFirstRankProbability);
        if (sItemAttr.m_InvincibilityStarFirstRankProbability > 0f)
            sFirstRankItemChoice.Add(sItemInvincibilityStar, sItemAttr.m_InvincibilityStarFirstRankProbability);
        if (sItemAttr.m_JackInTheBoxFirstRankProbability > 0f)
            sFirstRankItemChoice.Add(sItemJackInTheBox, sItemAttr.m_JackInTheBoxFirstRankProbability);
        if (sItemAttr.m_FistRocketFirstRankProbability > 0f)
            sFirstRankItemChoice.Add(sItemFistRocket, sItemAttr.m_FistRocketFirstRankProbability);
        if (sItemAttr.m_SmokeFirstRankProbability > 0f)
            sFirstRankItemChoice.Add(sItemSmoke, sItemAttr.m_SmokeFirstRankProbability);
        if (sItemAttr.m_LaserGunFirstRankProbability > 0f)
            sFirstRankItemChoice.Add(sItemLaserGun, sItemAttr.m_LaserGunFirstRankProbability);
        if (sItemAttr.m_BombFirstRankProbability > 0f)
            sFirstRankItemChoice.Add(sItemBomb, sItemAttr.m_BombFirstRankProbability);
        if (sItemAttr.m_MagicCarpetFirstRankProbability > 0f)
            sFirstRankItemChoice.Add(sItemMagicCarpet, sItemAttr.m_MagicCarpetFirstRankProbability);


        if (sItemAttr.m_AccelerateTireLastRankProbability > 0f)
            sLastRankItemChoice.Add(sItemAccelerateTire, sItemAttr.m_AccelerateTireLastRankProbability);
        if (sItemAttr.m_InvincibilityStarLastRankProbability > 0f)
            sLastRankItemChoice.Add(sItemInvincibilityStar, sItemAttr.m_InvincibilityStarLastRankProbability);
        if (sItemAttr.m_JackInTheBoxLastRankProbability > 0f)
            sLastRankItemChoice.Add(sItemJackInTheBox, sItemAttr.m_JackInTheBoxLastRankProbability);
        if (sItemAttr.m_FistRocketLastRankProbability > 0f)
            sLastRankItemChoice.Add(sItemFistRocket, sItemAttr.m_FistRocketLastRankProbability);
        if (sItemAttr.m_SmokeLastRankProbability > 0f)
            sLastRankItemChoice.Add(sItemSmoke, sItemAttr.m_SmokeLastRankProbability);
        if (sItemAttr.m_LaserGunLastRankProbability > 0f)
            sLastRankItemChoice.Add(sItemLaserGun, sItemAttr.m_LaserGunLastRankProbability);
        if (sItemAttr.m_BombLastRankProbability > 0f)
            sLastRankItemChoice.Add(sItemBomb, sItemAttr.m_BombLastRankProbability);
        if (sItemAttr.m_MagicCarpetLastRankProbability > 0f)
            sLastRankItemChoice.Add(sItemMagicCarpet, sItemAttr.m_MagicCarpetLastRankProbability);


        if (sItemAttr.m_AccelerateTireForwardRankProbability > 0f)
            sForwardRankItemChoice.Add(sItemAccelerateTire, sItemAttr.m_AccelerateTireForwardRankProbability);
        if (sItemAttr.m_InvincibilityStarForwardRankProbability > 0f)
            sForwardRankItemChoice.Add(sItemInvincibilityStar, sItemAttr.m_InvincibilityStarForwardRankProbability);
        if (sItemAttr.m_JackInTheBoxForwardRankProbability > 0f)
            sForwardRankItemChoice.Add(sItemJackInTheBox, sItemAttr.m_JackInTheBoxForwardRankProbability);
        if (sItemAttr.m_FistRocketForwardRankProbability > 0f)
            sForwardRankItemChoice.Add(sItemFistRocket, sItemAttr.m_FistRocketForwardRankProbability);
        if (sItemAttr.m_SmokeForwardRankProbability > 0f)
            sForwardRankItemChoice.Add(sItemSmoke, sItemAttr.m_SmokeForwardRankProbability);
        if (sItemAttr.m_LaserGunForwardRankProbability > 0f)
            sForwardRankItemChoice.Add(sItemLaserGun, sItemAttr.m_LaserGunForwardRankProbability);
        if (sItemAttr.m_BombForwardRankProbability > 0f)
            sForwardRankItemChoice.Add(sItemBomb, sItemAttr.m_BombForwardRankProbability);
        if (sItemAttr.m_MagicCarpetForwardRankProbability > 0f)
            sForwardRankItemChoice.Add(sItemMagicCarpet, sItemAttr.m_MagicCarpetForwardRankProbability);


        if (sItemAttr.m_AccelerateTireLaterRankProbability > 0f)
            sLaterRankItemChoice.Add(sItemAccelerateTire, sItemAttr.m_AccelerateTireLaterRankProbability);
        if (sItemAttr.m_InvincibilityStarLaterRankProbability > 0f)
            sLaterRankItemChoice.Add(sItemInvincibilityStar, sItemAttr.m_InvincibilityStarLaterRankProbability);
        if (sItemAttr.m_JackInTheBoxLaterRankProbability > 0f)
            sLaterRankItemChoice.Add(sItemJackInTheBox, sItemAttr.m_JackInTheBoxLaterRankProbability);
        if (sItemAttr.m_FistRocketLaterRankProbability > 0f)
            sLaterRankItemChoice.Add(sItemFistRocket, sItemAttr.m_FistRocketLaterRankProbability);
        if (sItemAttr.m_SmokeLaterRankProbability > 0f)
            sLaterRankItemChoice.Add(sItemSmoke, sItemAttr.m_SmokeLaterRankProbability);
        if (sItemAttr.m_LaserGunLaterRankProbability > 0f)
            sLaterRankItemChoice.Add(sItemLaserGun, sItemAttr.m_LaserGunLaterRankProbability);
        if (sItemAttr.m_BombLaterRankProbability > 0f)
            sLaterRankItemChoice.Add(sItemBomb, sItemAttr.m_BombLaterRankProbability);
        if (sItemAttr.m_MagicCarpetLaterRankProbability > 0f)
            sLaterRankItemChoice.Add(sItemMagicCarpet, sItemAttr.m_MagicCarpetLaterRankProbability);


        // Gold amounts follow the same rule: only prefabs with a positive weight are added.
        sGoldChoice = new WeightedList<GameObject>();
        if (sItemAttr.m_Gold10Probability > 0f)
            sGoldChoice.Add(sItemAttr.m_Gold10Prefab, sItemAttr.m_Gold10Probability);
        if (sItemAttr.m_Gold50Probability > 0f)
            sGoldChoice.Add(sItemAttr.m_Gold50Prefab, sItemAttr.m_Gold50Probability);
        if (sItemAttr.m_Gold100Probability > 0f)
            sGoldChoice.Add(sItemAttr.m_Gold100Prefab, sItemAttr.m_Gold100Probability);
        if (sItemAttr.m_Gold500Probability > 0f)
            sGoldChoice.Add(sItemAttr.m_Gold500Prefab, sItemAttr.m_Gold500Probability);
    }

    /// <summary>
    /// Choose next item.
    /// </summary>
    /// <param name="kart">owner</param>
    /// <param name="rank">0-based rank</param>
    /// <param name="count">kart amount</param>
    public static IUsable ChooseItem(GameObject kart, int rank, int count)
    {
        // Traced for count = 8: in Gold mode, ranks 4–7 draw from Forward and ranks 0–3 from
        // Later, with no first or last case. In other modes, rank 0 uses First, rank 7 uses Last,
        // ranks 4–6 use Forward and ranks 1–3 use Later. With count 1, rank 0 goes to First.
        IUsable result;
        if (KartGameManager.sInstance.GMode == ModeNameRefs.G_Def.Gold)
        {
            if (rank >= count / 2)
                result = sForwardRankItemChoice.GetItem();
            else result = sLaterRankItemChoice.GetItem();
        }
        else if (rank == 0)
        {
            result = sFirstRankItemChoice.GetItem();
        }
        else if (rank == count - 1)
        {
            result = sLastRankItemChoice.GetItem();
        }
        else if (rank >= count / 2)
        {
            result = sForwardRankItemChoice.GetItem();
        }
        else
        {
            result = sLaterRankItemChoice.GetItem();
        }
        // If the drawn pool yields null, a bomb is used instead, so an item is always returned.
        if (result == null)
        {
            result = sItemBomb;
        }
        // Clone binds the result to kart's components; the method returns only clones, never a
        // prototype.
        return result.Clone(kart);
    }

    /// <summary>
    /// 操作冷却时间
    /// </summary>
    private static ItemDelayUse.Status DelayUse(GameObject who, IUsable item, float delay)
    {
        // Adds one ItemDelayUse per kart on first need and hides it from the inspector. The four
        // delayed items share it, and Set's status is returned to the caller unchanged.
        ItemDelayUse itemDelay = who.GetComponent<ItemDelayUse>();
        if (itemDelay == null)
        {
            itemDelay = who.AddComponent<ItemDelayUse>();
            itemDelay.hideFlags = HideFlags.HideInInspector;
        }
        return itemDelay.Set(item, delay);
    }
}
