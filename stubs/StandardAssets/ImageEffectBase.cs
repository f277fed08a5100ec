// Stand-in for ImageEffectBase of Unity's standard assets: an image effect with its shader and material.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
	public Shader shader;
	Material m_Material;
	protected Material material { get { if (m_Material == null) { m_Material = new Material(); m_Material.shader = shader; } return m_Material; } }
	protected virtual void Start() { }
	protected virtual void OnDisable() { }
}
