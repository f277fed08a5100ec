/*
 * Draws a minimap icon for every kart and moves it each frame by mapping the kart's world x and z
 * onto the active track's map. Start first picks and shows the anchor set for the current track,
 * which fills mMapRoot and the two corner anchors. It then builds one MapRefer per kart under that
 * root, and Update reads those anchors every frame. When NSRouteManager raises evtRemoveKart, the
 * kart's icon is hidden and dropped from the update list.
 */
using UnityEngine;
using System.Collections.Generic;


public class NSMapMapper : MonoBehaviour
{
    /// <summary>
    /// Links one kart's world transform to its icon sprite and the icon's transform.
    /// </summary>
    private class MapRefer {
        public NSRouteController kart;
        public Transform kartInWorld;
        public UISprite kartInMap;
        public Transform kartInMapTsf;
    }

    /// 1 : track1, left bottom
    /// 2 : track2, right bottom
    /// 3 : track3, right top
    public Transform worldLeftTop;
    /// <summary>
    /// Together with worldLeftTop, spans the world rectangle that getMiniMapPosition maps onto the
    /// active map's corner anchors.
    /// </summary>
    public Transform worldRightBottom;

    public Transform rootDoubleMode;

    /// <summary>
    /// Each array holds the root, the top-left anchor and the bottom-right anchor, in that order;
    /// an array with fewer than three entries is logged and skipped.
    /// </summary>
    public Transform[] track1MapAnchors;
    public Transform[] track2MapAnchors;
    public Transform[] track3MapAnchors;

    private Transform mMapRoot;
    private Transform mMapATL;
    private Transform mMapABR;

    public Transform prefabKartFace;

    private List<MapRefer> mRefers;

    #region engine methods
    void Awake() {}

    // Use this for initialization
    void Start()
    {
        // Must run before initKartsMiniMap, which parents the icons under the mMapRoot set here.
        setMapAnchors();
        initKartsMiniMap();
        NSRouteManager.Instance.evtRemoveKart += onRemoveKart;
    }
    void OnDestroy() { NSRouteManager.Instance.evtRemoveKart -= onRemoveKart; }
    // Update is called once per frame
    void Update()
    {
        Vector3 pos = Vector3.zero;

        foreach (MapRefer rf in mRefers)
        {
            pos = getMiniMapPosition(rf.kartInWorld.position, worldLeftTop.position,
                worldRightBottom.position, mMapATL.localPosition, mMapABR.localPosition);
            // Icon z is fixed at -10 instead of coming from the mapping, which fills only x and y.
            pos.z = -10;
            rf.kartInMap.transform.localPosition = pos;
        }
    }
    #endregion
    
    #region internal methods
    private void initKartsMiniMap()
    {
        MapRefer mapRf = null;
        Transform curMapShow = null;
        int faceIndex = 0;

        List<MapRefer> prior = null;

        KartGameManager kartMgr = KartGameManager.sInstance;


        Vector3 oriScale = mMapRoot.localScale;
        // Inverse of the map root's x and y scale, applied to each icon after MakePixelPerfect so
        // the parent's scale does not stretch it; a root scale of 0.5 scales each icon by 2.
        Vector3 toScale = new Vector3(1 / oriScale.x, 1 / oriScale.y, 1);

        prior = new List<MapRefer>();

        mRefers = new List<MapRefer>();
        foreach (NSRouteController kart in kartMgr.Karts)
        {
            mapRf = new MapRefer();
            mapRf.kart = kart;
            mapRf.kartInWorld = kart.transform;

            curMapShow = Instantiate(prefabKartFace) as Transform;
            
            mapRf.kartInMapTsf = curMapShow;
            mapRf.kartInMap = curMapShow.GetComponent<UISprite>();
            curMapShow.parent = mMapRoot;

            // Non-player karts get face sprite 1; player karts keep the prefab's sprite.
            if (!mapRf.kart.IsPlayer)
            {
                faceIndex = 1;
                mapRf.kartInMap.spriteName = UIDefs.SPR_KART_FACES[faceIndex];
            }

            mapRf.kartInMap.MakePixelPerfect();

            // rollback scale
            Vector3 curScale = curMapShow.localScale;
            curMapShow.localScale = Vector3.Scale(curScale, toScale);

            mRefers.Add(mapRf);

            if (mapRf.kart.IsPlayer) { prior.Add(mapRf); }

        }

        // Player icons are raised two depth levels after all icons exist, so they draw above the
        // AI icons.
        foreach (MapRefer item in prior)
        {
            item.kartInMap.depth += 2;
        }
        prior.Clear();
        prior = null;
    }

    private void setMapAnchors()
    {
        Transform showRoot = null;

        if (KartGameManager.sTrackId == 0) { setAnchors(track1MapAnchors, true); showRoot = track1MapAnchors[0]; }
        else { setAnchors(track1MapAnchors, false); }
        
        if (KartGameManager.sTrackId == 1) { setAnchors(track2MapAnchors, true); showRoot = track2MapAnchors[0]; }
        else { setAnchors(track2MapAnchors, false); }

        if (KartGameManager.sTrackId == 2) { setAnchors(track3MapAnchors, true); showRoot = track3MapAnchors[0]; }
        else { setAnchors(track3MapAnchors, false); }

        // In two-player mode the shown map root moves under rootDoubleMode, at its origin.
        if (KartGameManager.sMode == KartGameManager.Mode_P2)
        {
            showRoot.parent = rootDoubleMode;
            showRoot.localPosition = Vector3.zero;
        }
    }

    private void setAnchors(Transform[] anchors, bool isShow = false)
    {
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
    private void onRemoveKart(NSRouteController kart)
    {
        foreach (MapRefer rf in mRefers)
        {
            if (rf.kart == kart)
            {
                rf.kartInMap.gameObject.SetActive(false);
                // The break right after Remove stops the loop before the enumerator moves on over
                // the changed list.
                mRefers.Remove(rf);
                break;
            }
        }
    }
    
    #endregion

    #region Util methods
    /// <summary>
    /// Linearly maps world x to map x and world z to map y. With world x from 0 to 100, map x from
    /// -50 to 50 and a kart at x 25, the ratio is 0.25 and map x is -25. Positions outside the
    /// world corners give ratios outside 0 to 1, so the result is not clamped to the map.
    /// </summary>
    public static Vector3 getMiniMapPosition(Vector3 tPos, Vector3 realLeft, Vector3 realRight, Vector3 mapLeft, Vector3 mapRight)
    {
        Vector3 inMap = Vector3.zero;
        float ratio = 1;

        ratio = (tPos.x - realLeft.x) / (realRight.x - realLeft.x);
        inMap.x = mapLeft.x + ratio * (mapRight.x - mapLeft.x);

        ratio = (tPos.z - realLeft.z) / (realRight.z - realLeft.z);
        inMap.y = mapLeft.y + ratio * (mapRight.y - mapLeft.y);

        return inMap;
    }
    #endregion

}
