/*
 * Assembles a kart in the Unity editor from separate prefabs (car body, four wheels, role, glider
 * and an optional wheel base) hung under fixed skeleton transforms, and keeps per-part config
 * objects in step with what the user moves in the scene. createKart looks up stored configs in
 * KartFactory by pairs of prefab names and clones them into the local config fields. It then
 * instantiates every part and derives wheel placement, centre of mass, the trigger box and the
 * body and head colliders from those values. While not playing, Update reads the skeleton
 * transforms back into the configs and re-lays out whatever depends on them, and saveConfig hands
 * the configs back to KartFactory under the same name keys. setKartSkeleton must run before any
 * wheel layout, because it fills the wheel and wheel-collider lists that later methods index by
 * position.
 */
using UnityEngine;
using System.Collections.Generic;
[ExecuteInEditMode]
public class KartMaker : MonoBehaviour {
	// body collider must fit model
	private const float kBodyBottomHeight = 0.05f;	//0.05m离地
	private const float kBodyTopHeight    = 1.185f;	//最大高度,保证小碰撞器只在此高度检测碰撞
    /// <summary>
    /// Root of the skeleton; setUpCar reads KartEffect from it, and setUpRole reads
    /// RoleAnimController from it and uses it without a null check.
    /// </summary>
    public Transform m_SkRoot;
    /// <summary>
    /// Its BoxCollider is sized by setUpKartColliders, and its local space is the frame in which
    /// the body mesh bounds are measured.
    /// </summary>
    public Transform m_SkColliderBody;
    /// <summary>
    /// Carries the CapsuleCollider whose centre, height and radius setUpKartColliders derives from
    /// the mesh bounds and the centre of mass.
    /// </summary>
    public Transform m_SkColliderHead;
    /// <summary>
    /// Box scaled by refreshCars to enclose all four wheels; its local position and scale then seed
    /// the x and z of the body collider.
    /// </summary>
    public Transform m_SkColliderTrigger;
    /// <summary>
    /// Wheel collider transforms in the order FL, FR, RL, RR; refreshWheels moves each one onto the
    /// matching wheel mount.
    /// </summary>
    public Transform m_SkColliderWheelFL;
    public Transform m_SkColliderWheelFR;
    public Transform m_SkColliderWheelRL;
    public Transform m_SkColliderWheelRR;

    /// <summary>
    /// Mount points: before a part is instantiated under one of them, clearChildren removes its
    /// earlier clones.
    /// </summary>
    public Transform m_SkMeshCar;
    public Transform m_SkMeshGlider;
    public Transform m_SkMeshRole;
    public Transform m_SkMeshBase;
    public Transform m_SkMeshAxisF;
    public Transform m_SkMeshAxisR;

    /// <summary>
    /// Wheel mounts whose localPosition x and z and localScale y are read back by hasChanged as
    /// track width, axle distance and diameter.
    /// </summary>
    public Transform m_SkMeshWheelFL;
    public Transform m_SkMeshWheelFR;
    public Transform m_SkMeshWheelRL;
    public Transform m_SkMeshWheelRR;

    [System.NonSerialized]
    public Transform m_SkRole;
    public bool isEditor = false;

    private bool isSelectedClder = false;

	/// <summary>
	/// Filled from KartFactory in createKart and from m_SkMeshCar's position in updateCars;
	/// refreshCars applies it back.
	/// </summary>
	public CarCf carCf = new CarCf();
	public Transform prefabCar;	//在优化KARt时用到
	/// <summary>
	/// Attach point taken from the car body's KartBodyRefHelper; refreshRole parents the role under
	/// it, so setUpCar must run before setUpRole.
	/// </summary>
	private Transform mRootRole;
	private Transform mKartBody;
	public MeshRenderer carMeshBrand;
	private Vector3 mSaveBodyOff = Vector3.zero;
	private Vector3 mSaveHeadOff = Vector3.zero;
	private Vector3 mSaveTriggerOff = Vector3.zero;
	public int carTex;	//当前车子显示的贴图
	public GliderCf gliderCf = new GliderCf();	//配置
	public Transform prefabGlider;
	//在优化KARt时用到
	public Transform prefabRole;
	[System.NonSerialized]
	public Transform mObjRole;
	public RoleCf roleCf = new RoleCf();
	public Transform prefabWheel;
    /// <summary>
    /// Filled by setWheelSkeleton as FL, FR, RL, RR; refreshWheels, updateAxises and updateWheel
    /// rely on those fixed indices.
    /// </summary>
    List<Transform> mWheels;
    List<Collider> mWheelClders;

    public WheelCf wheelCf = new WheelCf();	//轮子配置
	
	public Transform prefabWheelBase;
	public WheelBaseCf wheelBaseCf = new WheelBaseCf();	//车架配置

    /// <summary>
    /// Fills the wheel lists so the edit-mode Update can index them from the first frame.
    /// </summary>
    void Start() {
        setKartSkeleton();
    }

    // Update is called once per frame
    void Update() {
        // In play mode nothing is synced; in edit mode each pass pulls edited transforms into the
        // configs and re-applies the layouts.
        if (Application.isPlaying) {
            return;
        }

        // Wheels go first because refreshCars builds the trigger box from wheelCf values that
        // updateWheel may have just changed.
        updateWheel();
        updateCars();
        updateRole();
        updateGlider();
        updateWheelBase();
    }

    /// <summary>
    /// Each save method returns without saving when one of the prefabs its key is built from is
    /// unset.
    /// </summary>
    public void saveConfig() {
        saveWheel();
        saveCar();
        saveRole();
        saveGlider();
        saveWheelBase();
    }

    /// <summary>
    /// Rebuilds the whole kart from the assigned prefabs, loading stored configs first so the
    /// layout uses saved positions and sizes.
    /// </summary>
    public void createKart() {
		WheelCf wc = null;
		CarCf cCfg = null;
		RoleCf roleCfg = null;
		GliderCf gliderCfg = null;
		WheelBaseCf wbCfg = null;

        // Both prefabs are needed because every config lookup key below includes the wheel name or
        // the car name.
        if (null == prefabWheel || null == prefabCar) {
            Debug.Log("Please set prefabWheel and prefabCar first, Thanks!");
            return;
        }

        // Refills the wheel lists before setUpWheels indexes them.
        setKartSkeleton();

		// Each lookup uses the part's own prefab name plus a reference prefab name; when nothing
		// is stored the current field values are kept.
		wc = KartFactory.Instance.KtConfig.getWheelConfig(prefabWheel.name, prefabCar.name);
		if (wc != null) {
			wheelCf.cloneFields(wc);
		}

		cCfg = KartFactory.Instance.KtConfig.getCarConfig(prefabCar.name, prefabWheel.name);
		if (cCfg != null) {
			carCf.cloneFields(cCfg);
		}

		if (null != prefabRole) {
			roleCfg = KartFactory.Instance.KtConfig.getRoleConfig(prefabRole.name, prefabCar.name);
			if (roleCfg != null) {
				roleCf.cloneFields(roleCfg);
			}
		}

		if (null != prefabGlider) {
			gliderCfg = KartFactory.Instance.KtConfig.getGliderConfig(prefabGlider.name, prefabCar.name);
			if (gliderCfg != null) {
				gliderCf.cloneFields(gliderCfg);
			}
		}

		// The wheel config names its wheel base; "None" means no base, and the base config key
		// joins wheel and car names with "+", as saveWheelBase does.
		if (! "None".Equals(wheelCf.wheelBaseName)) {
			prefabWheelBase = KartFactory.Instance.getWheelBase(wheelCf.wheelBaseName);
			wbCfg = KartFactory.Instance.KtConfig.getWheelBaseConfig(prefabWheelBase.name, prefabWheel.name + "+" + prefabCar.name);
			if (wbCfg != null) {
				wheelBaseCf.cloneFields(wbCfg);
			}
		} else {
			prefabWheelBase = null;
		}

        // Wheels come before setUpBarycenter, which averages the wheel collider positions
        // refreshWheels sets, and before setUpCar, whose trigger box uses wheelCf; setUpCar
        // precedes setUpRole because it supplies mRootRole.
        setUpWheels();
        setUpBarycenter();
        setUpCar();
        setUpRole();
        setUpGlider();
        setUpWheelBase();

        //sets layer
        resetLayers();
    }

    /// <summary>
    /// Puts every descendant on layer 8; the overload below takes any layer.
    /// </summary>
    void resetLayers() {
        resetLayers(8);
    }    
    public void resetLayers(int layer) {
        // Passing true includes inactive children, so hidden parts also get the layer.
        Transform[] all = transform.GetComponentsInChildren<Transform>(true);
        foreach (Transform t in all) {
            t.gameObject.layer = layer;
        }
    }    

    void setKartSkeleton() {
        Transform[] children = null;

        children = GetComponentsInChildren<Transform>();

        setWheelSkeleton(children);
        setCarSkeleton(children);
        setRoleSkeleton(children);
        setGliderSkeleton(children);
        setWheelBaseSkeleton(children);
    }

    /// <summary>
    /// Compares one wheel mount against the config and, at the first value off by more than 0.0001,
    /// writes the new value through the ref field and returns true without checking the rest.
    /// Example: localPosition.x = -0.6 with width 1.0 gives |-1.2| - 1.0 = 0.2, so width becomes
    /// 1.2 and distance and diameter wait for a later call.
    /// </summary>
    bool hasChanged(Transform wheel, ref float width, ref float diameter, ref float distance) {//0.0001 精度
        if (Mathf.Abs(Mathf.Abs(wheel.localPosition.x * 2) - width) > 0.0001f) {//小于0.0001不予理睬，否则不断重绘
            width = Mathf.Abs(wheel.localPosition.x * 2);
            return true;
        }
        if (Mathf.Abs(Mathf.Abs(wheel.localPosition.z) - distance) > 0.0001f) {
            distance = Mathf.Abs(wheel.localPosition.z);
            return true;
        }
        if (Mathf.Abs(wheel.localScale.y - diameter) > 0.0001f) {
            diameter = wheel.localScale.y;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Only children whose name contains KartFactory.K_Clone are destroyed, as those are instances
    /// spawned here. Each one is detached first so it stops counting as a child at once; the
    /// children are walked from the last, so a detach shifts none still to come.
    /// </summary>
    void clearChildren(Transform root) {
		for (int i = root.childCount - 1; i >= 0; i--) {
			Transform obj = root.GetChild(i);
			if (!obj.name.Contains(KartFactory.K_Clone)) {//clone是 实例
				continue;
			}
			obj.parent = null;
			DestroyImmediate(obj.gameObject);
		}
    }

#region static function

    /// <summary>
    /// Puts KartControl's centre of mass at the mean of the four wheel collider positions with x
    /// forced to 0. Example: wheels at y 0.2, front z 0.9 and rear z -0.7 give (0, 0.2, 0.1).
    /// Without a KartControl nothing changes.
    /// </summary>
    void setUpBarycenter() {
        KartControl ctrl = GetComponent<KartControl>();
        if (null == ctrl) {
            return;
        }

		Transform obj = ctrl.m_CenterOfMass;
		Vector3 pos = (m_SkColliderWheelFL.localPosition
				+ m_SkColliderWheelFR.localPosition
				+ m_SkColliderWheelRL.localPosition
				+ m_SkColliderWheelRR.localPosition) / 4;
		obj.localPosition = new Vector3(0, pos.y, pos.z);
    }

#endregion

#region static function for car

    void setCarSkeleton(Transform[] children) {
    }

    /// <summary>
    /// Replaces the car body instance and re-points the effect, role attach point and brand
    /// renderer to the new body.
    /// </summary>
    public void setUpCar() {
        if (null == prefabCar) {
            Debug.Log("No car body prefab.");
            return;
        }

        clearChildren(m_SkMeshCar);

        //instantiate body
        mKartBody = Instantiate(prefabCar) as Transform;
        mKartBody.transform.parent = m_SkMeshCar;
        mKartBody.transform.localPosition = Vector3.zero;
        mKartBody.transform.localRotation = Quaternion.identity;
        mKartBody.transform.localScale = Vector3.one;

        Debug.Log("Set Up Car " + name);

        KartEffect effect = m_SkRoot.GetComponent<KartEffect>();
        // The car prefab must carry KartBodyRefHelper, which is read below without a null check.
        KartBodyRefHelper kartBodyRef = mKartBody.GetComponent<KartBodyRefHelper>();

        // re-point kart references
        if (null != effect) {
            // Effect arrays are copied from the new body so they stop pointing at the destroyed
            // one.
            effect.m_LaserGuns = kartBodyRef.m_LaserGuns;
            effect.m_TailEffects = kartBodyRef.m_TailEffects;
            effect.m_BoostEffects = kartBodyRef.m_BoostEffects;
        }

		mRootRole = kartBodyRef.m_RootRole;

		//outline renderer
		carMeshBrand = kartBodyRef.m_MeshBrand;

        setUpTexture();
        // Applies body position, trigger box and colliders for the new body.
        refreshCars();
    }

    /// <summary>
    /// Places the body from carCf and sizes the trigger box from wheelCf. Example: front diameter
    /// 0.4, rear 0.5, front width 1.0, rear 1.1, front distance 0.8, rear distance 0.7 give offsetZ
    /// (1.0 - 0.95) / 2 = 0.025 and scale (1.6, 0.5, 1.95), so the box spans z from -0.95 to 1.0
    /// (rear of the rear wheel to front of the front wheel) and y from 0 to 0.5.
    /// </summary>
    public void refreshCars() {
        if (null == m_SkMeshCar) {
            Debug.Log("No car body setting.");
            return;
        }

        m_SkMeshCar.localPosition = carCf.carBodyPos;

		Transform c = m_SkColliderTrigger;

		float diameter = wheelCf.frontDiameter > wheelCf.rearDiameter ? wheelCf.frontDiameter : wheelCf.rearDiameter;
		float width = wheelCf.frontWidth > wheelCf.rearWidth ? wheelCf.frontWidth : wheelCf.rearWidth;

		float offsetZ = (wheelCf.frontDistance + wheelCf.frontDiameter / 2
		             - (wheelCf.rearDistance + wheelCf.rearDiameter / 2))
			/ 2;

        c.localPosition = new Vector3(0, diameter / 2, offsetZ);
        c.localScale = new Vector3(
            width + diameter,
            diameter,
            wheelCf.frontDistance + wheelCf.rearDiameter / 2
            + wheelCf.rearDistance + wheelCf.frontDiameter / 2);
        // rebuild the colliders too
        setUpKartColliders(c);
    }

    // It is assumed here that setKartSkeleton has been called before.
    void setUpKartColliders(Transform triggerCollider) {
        // Does nothing until a car body exists and a KartControl is present.
        if (mKartBody == null) {
            return;
        }

        KartControl kartCtrl = GetComponent<KartControl>();
        if (kartCtrl == null) {
            return;
        }

		// Its height becomes both the capsule's centre height and, after subtracting the bottom
		// height, its radius.
		Vector3 guideCenterOfMass = kartCtrl.m_CenterOfMass.localPosition;

		// obtain transform so we can locate bounds in body mesh coordinate system
		KartBodyRefHelper refHelper = mKartBody.GetComponent<KartBodyRefHelper>();
		Matrix4x4 bodyFromCarRoot = m_SkColliderBody.worldToLocalMatrix * refHelper.m_BodyMesh.transform.localToWorldMatrix;

		Bounds meshBounds = refHelper.m_BodyMesh.sharedMesh.bounds;
		// Only the two corners are transformed, so the code below takes Max and Min per axis in
		// case the transform flips an axis.
		Vector3 boundsMin = bodyFromCarRoot.MultiplyPoint3x4(meshBounds.min);
		Vector3 boundsMax = bodyFromCarRoot.MultiplyPoint3x4(meshBounds.max);

		Vector3 offset = triggerCollider.localPosition;
		Vector3 scale = triggerCollider.localScale;

		// box collider
		BoxCollider bodyCollider = m_SkColliderBody.GetComponent<BoxCollider>();

		// The body box keeps the trigger's x and z but its height runs from kBodyBottomHeight to
		// the mesh top, capped at kBodyTopHeight. Example: a mesh top at 1.4 is capped to 1.185,
		// giving centre y 0.6175 and size y 1.135.
		float bodyTopHeight = Mathf.Min( Mathf.Max( boundsMax.y, boundsMin.y ), kBodyTopHeight );
		offset.y = (kBodyBottomHeight + bodyTopHeight)*0.5f;
		scale.y = bodyTopHeight - kBodyBottomHeight;

		bodyCollider.center = offset;
		bodyCollider.size = scale;

		// re-enable to make collider size change take immediate effect
		bodyCollider.enabled = false;
		bodyCollider.enabled = true;

		// capsule collider - we can safely assume the z axis in car root coordinate system equals forwards
		CapsuleCollider headCollider = m_SkColliderHead.GetComponent<CapsuleCollider>();

		if (null != headCollider) {

			// The capsule reaches at least as far forward as the trigger box's front edge.
			float triggerFrontBound = offset.z + 0.5f*scale.z;

			// local coordinates assume a forwards facing car:
			float radius = guideCenterOfMass.y - kBodyBottomHeight;
			// The capsule length runs from the rearmost mesh z to the furthest of the mesh front
			// and the trigger front. Example: mesh z from -0.9 to 1.1 and trigger front 1.0 give
			// height 2.0 and centre z 0.1.
			float top = Mathf.Max( boundsMax.z, boundsMin.z, triggerFrontBound );
			float bottom = Mathf.Min( boundsMax.z, boundsMin.z );
			float centerZ = bottom + Mathf.Abs( bottom - top )*0.5f;

			headCollider.center = new Vector3( 0, guideCenterOfMass.y, centerZ );
            headCollider.height = Mathf.Abs( bottom - top );
			headCollider.radius = radius;

			// re-enable to ensure update of collider takes place
			headCollider.enabled = false;
			headCollider.enabled = true;
		}
    }

    public void setUpTexture() {
    }



    /// <summary>
    /// Builds a new material from the brand renderer's current one, swaps in the texture and
    /// assigns it back; returns when setUpCar found no brand renderer.
    /// </summary>
    void setUpTexture(Texture2D tex) {
		Material mat = null;

        if (null == carMeshBrand) {
            return;
        }

        mat = new Material(carMeshBrand.material);
        mat.mainTexture = tex;
        carMeshBrand.material = mat;
    }

	/// <summary>
	/// Pulls the hand-moved body position into carCf each edit-mode pass, then rebuilds trigger and
	/// colliders from it.
	/// </summary>
	void updateCars() {
        if (null == m_SkMeshCar) {
            return;
        }

        carCf.carBodyPos = m_SkMeshCar.localPosition;

		if (!isSelectedClder) {
		    refreshCars();
		}
	}

    /// <summary>
    /// Keyed by car name with the wheel name as reference, matching getCarConfig(car, wheel) in
    /// createKart.
    /// </summary>
    void saveCar() {
        if (null == prefabCar || null == prefabWheel) {
            return;
        }

        carCf.theName = prefabCar.name;
        carCf.referName = prefabWheel.name;
        KartFactory.Instance.addCarConfig(carCf);
    }

#endregion

#region static function for glider

    void setGliderSkeleton(Transform[] children) {
    }

	/// <summary>
	/// Replaces the glider instance under its mount and moves the mount to the stored position.
	/// </summary>
	public void setUpGlider() {
        Transform gliderBody = null;

        if (null == prefabGlider) {
            Debug.Log("No glider prefab.");
            return;
        }

        clearChildren(m_SkMeshGlider);

        //instantiate body
        gliderBody = Instantiate(prefabGlider) as Transform;
        gliderBody.transform.parent = m_SkMeshGlider;
        gliderBody.transform.localPosition = Vector3.zero;
        gliderBody.transform.localRotation = Quaternion.identity;
        gliderBody.transform.localScale = Vector3.one;

        refreshGlider();
    }

    /// <summary>
    /// refresh methods push config values onto the mount; the matching update methods pull them
    /// back, and Update calls the pull side each edit-mode pass so hand edits are kept.
    /// </summary>
    public void refreshGlider() {
        if (null == m_SkMeshGlider) {
            Debug.Log("Refresh No role setting.");
            return;
        }
		m_SkMeshGlider.localPosition = gliderCf.gliderPos;
    }

    public void updateGlider() {
        if (null == m_SkMeshGlider) {
            Debug.Log("Update No glider setting.");
            return;
        }
		gliderCf.gliderPos = m_SkMeshGlider.localPosition;
    }

    /// <summary>
    /// Keyed by glider name with the car name as reference, matching the createKart lookup.
    /// </summary>
    void saveGlider() {
        if (null == prefabGlider || null == prefabCar) {
            Debug.Log("Can not save glider, prefab glider or prefab car maybe missing!");
            return;
        }

        gliderCf.theName = prefabGlider.name;
        gliderCf.referName = prefabCar.name;
        KartFactory.Instance.addGliderConfig(gliderCf);
    }

    #endregion

    #region static function for role

    void setRoleSkeleton(Transform[] children) {
    }

    /// <summary>
    /// Replaces the role instance and hands its animator to the root's RoleAnimController.
    /// </summary>
    public void setUpRole() {
		RoleAnimController rc = null;

		if (null == prefabRole) {
            Debug.Log("No role body prefab.");
            return;
        }

		clearChildren(m_SkMeshRole);//关键是清除clone标记

		//instantiate body
		if (null != mObjRole) {
			// The role is parented under mRootRole by refreshRole rather than under m_SkMeshRole,
			// so it is destroyed through mObjRole here.
			DestroyImmediate(mObjRole.gameObject);
		}
        m_SkRole = Instantiate(prefabRole) as Transform;
		mObjRole = m_SkRole;

		rc = m_SkRoot.GetComponent<RoleAnimController>();
		// The role prefab must carry RoleRefHelper, read here without a null check.
		rc.roleAnimator = mObjRole.GetComponent<RoleRefHelper>().roleAnim;

        refreshRole();
    }

    /// <summary>
    /// Snaps the role onto the car body's attach point with an identity local transform; needs
    /// mRootRole from setUpCar.
    /// </summary>
    public void refreshRole() {
        if (null == mRootRole) {
            Debug.Log("No role setting.");
            return;
        }
		mObjRole.parent = mRootRole;
		mObjRole.localPosition = Vector3.zero;
		mObjRole.localRotation = Quaternion.identity;
		mObjRole.localScale = Vector3.one;
    }

	void updateRole() {
        if (null == m_SkMeshRole) {
            return;
        }
	}

    /// <summary>
    /// Keyed by role name with the car name as reference, matching the createKart lookup.
    /// </summary>
    void saveRole() {
        if (null == prefabRole || null == prefabCar) {
            Debug.Log("Can not save role, prefab role or prefab car maybe missing!");
            return;
        }

        roleCf.theName = prefabRole.name;
        roleCf.referName = prefabCar.name;
        KartFactory.Instance.addRoleConfig(roleCf);
    }

    #endregion

    #region static function for wheel

    /// <summary>
    /// Clears and refills both lists in FL, FR, RL, RR order; the lists are reused rather than
    /// replaced.
    /// </summary>
    void setWheelSkeleton(Transform[] children) {
        if (null == mWheels) {
            mWheels = new List<Transform>();
        } else {
            mWheels.Clear();
        }
        if (null == mWheelClders) {
            mWheelClders = new List<Collider>();
        } else {
            mWheelClders.Clear();
        }
        mWheels.Add(m_SkMeshWheelFL);
        mWheels.Add(m_SkMeshWheelFR);
        mWheels.Add(m_SkMeshWheelRL);
        mWheels.Add(m_SkMeshWheelRR);
        mWheelClders.Add(m_SkColliderWheelFL.collider);
        mWheelClders.Add(m_SkColliderWheelFR.collider);
        mWheelClders.Add(m_SkColliderWheelRL.collider);
        mWheelClders.Add(m_SkColliderWheelRR.collider);
    }

    /// <summary>
    /// Instantiates one wheel prefab per mount and records it in KartVisual by the same index.
    /// </summary>
    public void setUpWheels() {
        int ix = 0;
        Transform wheel = null;
        Transform visual = null;
        Vector3 pos = Vector3.zero;
        KartVisual visualMap = null;


        if (null == prefabWheel) {
            Debug.Log("No wheel prefab.");
            return;
        }

        visualMap = GetComponent<KartVisual>();

        //从属结构关系
        for ( ix = 0; ix < mWheels.Count; ix++) {
            wheel = mWheels[ix];
            if (null == wheel) {
                continue;
            }

            clearChildren(wheel);

            //instantiate one wheel
            visual = Instantiate(prefabWheel) as Transform;

            // Indexes 1 and 3 sit at +x in refreshWheels, and their instances get x scale -1, a
            // mirror image of the same prefab.
            if (ix == 0) {
                visual.transform.parent = wheel;
                visual.transform.localPosition = Vector3.zero;
                visual.transform.localRotation = Quaternion.identity;
                visual.transform.localScale = Vector3.one;

                if (null != visualMap) {
                    visualMap.m_VisualWheels[0] = visual;
                }
            } else if (ix == 1) {
                visual.transform.parent = wheel;
                visual.transform.localPosition = Vector3.zero;
                visual.transform.localRotation = Quaternion.identity;
                visual.transform.localScale = new Vector3(-1, 1, 1);

                if (null != visualMap) {
                    visualMap.m_VisualWheels[1] = visual;
                }
            } else if (ix == 2) {
                visual.transform.parent = wheel;
                visual.transform.localPosition = Vector3.zero;
                visual.transform.localRotation = Quaternion.identity;
                visual.transform.localScale = Vector3.one;

                if (null != visualMap) {
                    visualMap.m_VisualWheels[2] = visual;
                }
            } else if (ix == 3) {
                visual.transform.parent = wheel;
                visual.transform.localPosition = Vector3.zero;
                visual.transform.localRotation = Quaternion.identity;
                visual.transform.localScale = new Vector3(-1, 1, 1);

                if (null != visualMap) {
                    visualMap.m_VisualWheels[3] = visual;
                }
            }
        }

        // Axles are created first, then refreshWheels sizes and places wheels and axles together.
        setUpAxises();
        refreshWheels();
    }

    /// <summary>
    /// Scales each mount uniformly to its diameter and lifts it by half of it so the wheel touches
    /// y = 0. Example: front diameter 0.4, width 1.2, distance 0.9 put FL at (-0.6, 0.2, 0.9) and
    /// FR at (0.6, 0.2, 0.9), with collider radius 0.2. These values read back unchanged in
    /// hasChanged, so the next Update does not refresh again.
    /// </summary>
    public void refreshWheels() {//刷新并重新计算轮子位置、刷新，以正确计算
		Transform wheel = null;
		WheelCollider clder = null;
		Vector3 pos = Vector3.zero;
		Vector3 size = Vector3.one;

        wheel = mWheels[0];
        if (null != wheel) {
            size = new Vector3(wheelCf.frontDiameter, wheelCf.frontDiameter, wheelCf.frontDiameter);
            wheel.localScale = size;//localschale轮胎的缩放因子
            
            pos.x = 0 - wheelCf.frontWidth / 2;//轮子位置
            pos.y = size.y / 2;
            pos.z = wheelCf.frontDistance;
            wheel.localPosition = pos;

            // A collider that is not a WheelCollider yields null here and keeps its old position
            // and radius.
            clder = mWheelClders[0] as WheelCollider;
            if (null != clder) {
                clder.transform.localPosition = wheel.localPosition;
                clder.center = Vector3.zero;
                clder.radius = wheelCf.frontDiameter / 2;
            }
        }

        wheel = mWheels[1];
        if (null != wheel) {
            size = new Vector3(wheelCf.frontDiameter, wheelCf.frontDiameter, wheelCf.frontDiameter);
            wheel.localScale = size;
            
            pos.x = wheelCf.frontWidth / 2;
            pos.y = size.y / 2;
            pos.z = wheelCf.frontDistance;
            wheel.localPosition = pos;

            clder = mWheelClders[1] as WheelCollider;
            if (null != clder) {
                clder.transform.localPosition = wheel.localPosition;
                clder.center = Vector3.zero;
                clder.radius = wheelCf.frontDiameter / 2;
            }
        }

        wheel = mWheels[2];
        if (null != wheel) {
            size = new Vector3(wheelCf.rearDiameter, wheelCf.rearDiameter, wheelCf.rearDiameter);
            wheel.localScale = size;
            
            pos.x = 0 - wheelCf.rearWidth / 2;
            pos.y = size.y / 2;
            pos.z = 0 - wheelCf.rearDistance;
            wheel.localPosition = pos;

            clder = mWheelClders[2] as WheelCollider;
            if (null != clder) {
                clder.transform.localPosition = wheel.localPosition;
                clder.center = Vector3.zero;
                clder.radius = wheelCf.rearDiameter / 2;
            }
        }

        wheel = mWheels[3];
        if (null != wheel) {
            size = new Vector3(wheelCf.rearDiameter, wheelCf.rearDiameter, wheelCf.rearDiameter);
            wheel.localScale = size;
            
            pos.x = 0 + wheelCf.rearWidth / 2;
            pos.y = size.y / 2;
            pos.z = 0 - wheelCf.rearDistance;
            wheel.localPosition = pos;

            clder = mWheelClders[3] as WheelCollider;
            if (null != clder) {
                clder.transform.localPosition = wheel.localPosition;
                clder.center = Vector3.zero;
                clder.radius = wheelCf.rearDiameter / 2;
            }
        }

		//for display
		if (null != prefabWheelBase) {
			wheelCf.wheelBaseName = prefabWheelBase.name;
		}

		updateAxises();
    }

    /// <summary>
    /// Old axles are always removed; with hasAxises false no new ones are made, though updateAxises
    /// still positions the empty mounts.
    /// </summary>
    void setUpAxises() {
        clearChildren(m_SkMeshAxisF);
        clearChildren(m_SkMeshAxisR);

        if (! wheelCf.hasAxises) {
            return;
        }

        Transform front = Instantiate(KartFactory.Instance.prefabWheelAxises[0]) as Transform;
        front.transform.parent = m_SkMeshAxisF;
        front.localRotation = Quaternion.identity;
        front.transform.localPosition = Vector3.zero;
        front.transform.localScale = Vector3.one;

        Transform rear = Instantiate(KartFactory.Instance.prefabWheelAxises[0]) as Transform;
        rear.transform.parent = m_SkMeshAxisR;
        rear.transform.localPosition = Vector3.zero;
        rear.localRotation = Quaternion.identity;
        rear.transform.localScale = Vector3.one;

        updateAxises();
    }

    /// <summary>
    /// Centres each axle mount at x = 0 at its wheel's height and z, with x scale half the track.
    /// Example: front width 1.2 gives x scale 0.6.
    /// </summary>
    void updateAxises() {
		Vector3 pos = Vector3.zero;
		Vector3 size = Vector3.zero;

        pos = mWheels[0].localPosition;
        pos.x = 0;
        m_SkMeshAxisF.localPosition = pos;

        size = Vector3.one;
        size.x = wheelCf.frontWidth / 2;
        m_SkMeshAxisF.localScale = size;

        pos = mWheels[2].localPosition;
        pos.x = 0;
        m_SkMeshAxisR.localPosition = pos;

        size = Vector3.one;
        size.x = wheelCf.rearWidth / 2;
        m_SkMeshAxisR.localScale = size;
    }

    /// <summary>
    /// Because both wheels of an axle share one config, dragging either moves its partner. Example:
    /// FR x moved to 0.7 with front width 1.2: FL still reads |-1.2| = 1.2, FR gives width 1.4, and
    /// refreshWheels moves FL to -0.7.
    /// </summary>
    void updateWheel() {
        bool changed = false;

        if (null == mWheels) {
            Debug.Log("Update No wheels setting.");
            return;
        }

        changed = hasChanged(mWheels[0], ref wheelCf.frontWidth,
                    ref wheelCf.frontDiameter, ref wheelCf.frontDistance);

        if (! changed) {
            changed = hasChanged(mWheels[1], ref wheelCf.frontWidth,
                        ref wheelCf.frontDiameter, ref wheelCf.frontDistance);
        }
        if (! changed) {
            changed = hasChanged(mWheels[2], ref wheelCf.rearWidth,
                        ref wheelCf.rearDiameter, ref wheelCf.rearDistance);
        }
        if (! changed) {
            changed = hasChanged(mWheels[3], ref wheelCf.rearWidth,
                        ref wheelCf.rearDiameter, ref wheelCf.rearDistance);
        }

        if (changed) {
            refreshWheels();
        }        
    }

    /// <summary>
    /// Keyed by wheel name with the car name as reference, matching getWheelConfig(wheel, car) in
    /// createKart.
    /// </summary>
    void saveWheel() {
        if (null == prefabWheel || null == prefabCar) {
            Debug.Log("Can not save wheel and car data, prefab wheel or prefab car maybe missing!");
            return;
        }

        wheelCf.theName = prefabWheel.name;
        wheelCf.referName = prefabCar.name;
        KartFactory.Instance.addWheelConfig(wheelCf);
    }
    #endregion

    #region static function for wheel base

    void setWheelBaseSkeleton(Transform[] children) {
    }

    /// <summary>
    /// Removes any old base even when no base prefab is set, so choosing "None" leaves the mount
    /// empty.
    /// </summary>
    public void setUpWheelBase() {
        Transform baseObj = null;

        if (null == prefabWheelBase) {
            Debug.Log("No base prefab");
            clearChildren(m_SkMeshBase);
            return;
        }

        clearChildren(m_SkMeshBase);

        //instantiate one base
        baseObj = Instantiate(prefabWheelBase) as Transform;
        baseObj.parent = m_SkMeshBase;
        baseObj.localPosition = Vector3.zero;
        baseObj.localRotation = Quaternion.identity;
        baseObj.localScale = Vector3.one;

        refreshWheelBase();
        // Refreshing wheels again stores the new base's name in wheelCf.
        refreshWheels();
    }

    public void refreshWheelBase() {
        if (null == m_SkMeshBase) {
            Debug.Log("Refresh No base setting.");
            return;
        }

        m_SkMeshBase.localPosition = wheelBaseCf.wheelBasePos;
        m_SkMeshBase.localScale = wheelBaseCf.wheelBaseScale;
    }

    public void updateWheelBase() {
        if (null == m_SkMeshBase) {
            Debug.Log("Update No base setting.");
            return;
        }

        wheelBaseCf.wheelBasePos = m_SkMeshBase.localPosition;
        wheelBaseCf.wheelBaseScale = m_SkMeshBase.localScale;
    }

    /// <summary>
    /// The reference name joins wheel and car names with "+", the same key createKart uses to load
    /// it.
    /// </summary>
    public void saveWheelBase() {
        if (null == prefabWheelBase || null == prefabWheel || null == prefabCar) {
            Debug.Log("No base setting.");
            return;
        }

        wheelBaseCf.theName = prefabWheelBase.name;
        wheelBaseCf.referName = prefabWheel.name + "+" + prefabCar.name;
        KartFactory.Instance.addWheelBaseConfig(wheelBaseCf);
    }

    #endregion
}
