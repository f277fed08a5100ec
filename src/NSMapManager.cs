using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// NS map manager.
/// </summary>
public class NSMapManager : MonoBehaviour
{
	// World left top.
	public Transform worldLeftTop;
	// World right bottom
	public Transform worldRightBottom;
	// map Anchors
	public Transform[] track1MapAnchors;
	public Transform[] track2MapAnchors;
	public Transform[] track3MapAnchors;
	// The kart face
	public Transform prefabKartFace;

    private Transform mMapRoot;
    private Transform mMapATL;
    private Transform mMapABR;
	private List<MapRefer> mRefers;
	
	void Awake ()
	{
		
	}
	
	// Use this for initialization
	void Start ()
	{
		setMapAnchors();
		initKartsMiniMap();
		// events.
		NSRouteManager.Instance.evtRemoveKart += new System.Action<NSRouteController>(onRemoveKart);
	}

	/// <summary>
	/// Raises the destroy event.
	/// </summary>
	void OnDestroy()
	{
		// Must match the subscription in Start so a destroyed manager no longer receives removal
		// events.
		NSRouteManager.Instance.evtRemoveKart -= new System.Action<NSRouteController>(onRemoveKart);
	}
	
	// Update is called once per frame
	void Update ()
	{
		Vector3 pos = Vector2.zero;
		
		foreach (MapRefer refer in mRefers)
		{
			pos = getMiniMapPosition(refer.kartInWorld.position, worldLeftTop.position, worldRightBottom.position, mMapATL.localPosition, mMapABR.localPosition);
			// Icons are pulled forward on z so they draw over the map.
			pos.z = -10f;
			refer.kartInMap.transform.localPosition = pos;
		}
	}

	#region Maps
	private void initKartsMiniMap()
	{
		MapRefer refer = null;
		Transform maper = null;
		int face = 0;
		List<MapRefer> tmpPlayers = null;
		KartGameManager kgm = null;

		// scale
		var mapScale = mMapRoot.localScale;
		// Scaling icons by the inverse of the map scale keeps them the same size whatever the
		// map's scale.
		Vector3 scale = new Vector3(1f / mapScale.x, 1f / mapScale.y, 1f);
        tmpPlayers = new List<MapRefer>();
		// get the kart list.
		kgm = GetComponent<KartGameManager>();
		// refers.
		mRefers = new List<MapRefer>();
		// init all the kart.
		foreach (NSRouteController kart in kgm.Karts)
		{
            refer = new MapRefer();
			// route controller.
            refer.kart = kart;
			// kart prefab.
            refer.kartInWorld = kart.transform;
			// init by its prefab.
			maper = Instantiate(prefabKartFace) as Transform;
            refer.kartInMapTsf = maper;
            refer.kartInMap = maper.GetComponent<UISprite>();
			maper.parent = mMapRoot;
			// set appointed face.
			if (!refer.kart.IsPlayer)
			{
				// Computer karts use a different face sprite; players keep the prefab's default.
				face = 1;
                refer.kartInMap.spriteName = UIDefs.SPR_KART_FACES[face];
			}
            refer.kartInMap.MakePixelPerfect();
			// resize the scale
		    maper.localScale = Vector3.Scale(maper.localScale, scale);
            // add to the refer dic.
            mRefers.Add(refer);
            if (refer.kart.IsPlayer)
            {
                tmpPlayers.Add(refer);
            }
		}
        // adjust the player's depth.
        foreach (MapRefer playerRefer in tmpPlayers)
        {
            // Player icons are raised in depth so they draw above computer icons.
            playerRefer.kartInMap.depth += 2;
        }
        tmpPlayers.Clear();
        tmpPlayers = null;
	}

    /// <summary>
    /// Sets the map anchors.
    /// </summary>
    private void setMapAnchors()
    {
        // Only the current track's anchors are used and shown; the other tracks' map roots are
        // hidden.
        if (KartGameManager.sTrackId == 0)
        {
            setAnchors(track1MapAnchors, true);
        }
        else
        {
            setAnchors(track1MapAnchors);
        }
        if (KartGameManager.sTrackId == 1)
        {
            setAnchors(track2MapAnchors, true);
        }
        else
        {
            setAnchors(track2MapAnchors);
        }
        if (KartGameManager.sTrackId == 2)
        {
            setAnchors(track3MapAnchors, true);
        }
        else
        {
            setAnchors(track3MapAnchors);
        }
    }

    /// <summary>
    /// Sets the anchors.
    /// </summary>
    /// <param name="anchors">Anchors.</param>
    /// <param name="isShow">If set to <c>true</c> is show.</param>
    private void setAnchors(Transform[] anchors, bool isShow = false)
    {
        // Each anchor set needs the root, top-left and bottom-right, in that order.
        if (anchors == null || anchors.Length < 3)
        {
            Debug.Log("Please config the map anchors first!");
            return;
        }
        if (isShow)
        {
            mMapRoot = anchors[0];
            mMapATL = anchors[1];
            mMapABR = anchors[2];
            mMapRoot.gameObject.SetActive(true);
        }
        else
        {
            anchors[0].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Raises the remove kart event.
    /// </summary>
    /// <param name="kart">Kart.</param>
    private void onRemoveKart(NSRouteController kart)
    {
        foreach (var refer in mRefers)
        {
            if (refer.kart == kart)
            {
                refer.kartInMap.gameObject.SetActive(false);
                // Removing while iterating is only valid because the loop breaks right after.
                mRefers.Remove(refer);
                break;
            }
        }
    }

    #region Map statics.
    /// <summary>
    /// Gets the mini map position.
    /// </summary>
    /// <returns>The mini map position.</returns>
    /// <param name="tPos">T position.</param>
    /// <param name="realLeft">Real left.</param>
    /// <param name="realRight">Real right.</param>
    /// <param name="mapLeft">Map left.</param>
    /// <param name="mapRight">Map right.</param>
    public static Vector3 getMiniMapPosition(Vector3 tPos, Vector3 realLeft, Vector3 realRight, Vector3 mapLeft, Vector3 mapRight)
    {
        Vector3 result = Vector3.zero;
        float tmp = 1f;
        // Linear mapping of world x and z onto map x and y, e.g. a kart halfway between the world
        // corners lands halfway between the map corners. Equal corner coordinates would divide by
        // zero.
        tmp = (tPos.x - realLeft.x) / (realRight.x - realLeft.x);
        result.x = (mapLeft.x + tmp * (mapRight.x - mapLeft.x));
        tmp = (tPos.z - realLeft.z) / (realRight.z - realLeft.z);
        result.y = mapLeft.y + tmp * (mapRight.y - mapLeft.y);

        return result;
    }
    #endregion

    private class MapRefer
    {
        /// <summary>
        /// route controller, kart in world.
        /// </summary>
        public NSRouteController kart;
        /// <summary>
        /// the kart prefab's transform
        /// </summary>
        public Transform kartInWorld;
        /// <summary>
        /// the kart's refer's Icon in the map.
        /// </summary>
        public UISprite kartInMap;
        /// <summary>
        /// when calculate, better use Transform.
        /// </summary>
        public Transform kartInMapTsf;
    }
    #endregion
}
