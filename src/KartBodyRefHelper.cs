/*
 * Public references to the body model's gun points, tail and boost particles, role root, brand
 * renderer and mesh.
 */
using UnityEngine;

/**
 * 向外面提供车身模型上的挂点、特效及网格
 **/
public class KartBodyRefHelper : MonoBehaviour {
    public Transform[] m_LaserGuns;
    public ParticleSystem[] m_TailEffects;
    public ParticleSystem[] m_BoostEffects;
    public Transform m_RootRole;
    public MeshRenderer m_MeshBrand;
    public MeshFilter m_BodyMesh;
}
