/*
 * Draws editor gizmos: a white wire box for the renderer's world-space bounds, then a blue box for
 * the mesh's local bounds placed by the object's matrix.
 */
using UnityEngine;

public class DrawAABB : MonoBehaviour
{
	void OnDrawGizmos()
	{
		Renderer r = renderer;
		if (r != null)
		{
			Bounds b = r.bounds;
			Gizmos.color = Color.white;
			Gizmos.DrawWireCube(b.center, b.size);
		}
		
		MeshFilter m = GetComponent<MeshFilter>();
		if (m != null)
		{
			Bounds b = m.sharedMesh.bounds;
			Gizmos.color = Color.blue;
			Gizmos.matrix = this.transform.localToWorldMatrix;
			Gizmos.DrawWireCube(b.center, b.size);
		}
	}
}
