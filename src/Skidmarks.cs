/*
 * Keeps skid-mark sections in a fixed ring buffer and rebuilds one dynamic mesh from them. Callers
 * chain the sections: AddSkidMark stores a point, returns its running global index, and takes the
 * previous index, or -1 to start a strip. LateUpdate, only after something was added, emits one
 * quad per section whose predecessor still counts as present, with intensity in vertex alpha.
 */
using UnityEngine;

public class Skidmarks : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so the last Skidmarks to wake becomes the instance.
	/// </summary>
	public static Skidmarks sInstance;

	/// <summary>
	/// Ring size, read in Awake to allocate the sections; the modulo indexing relies on it still
	/// matching the array length.
	/// </summary>
	public int m_MaxMarks = 1024;
	public float m_GroundOffset = 0.02f;
	public float m_MinDistance = 0.1f;
	
	int mIndexShift;
	/// <summary>
	/// Total marks ever added. Each goes to slot index % m_MaxMarks, so after wrapping the oldest
	/// sections are overwritten.
	/// </summary>
	int mNumMarks;
	CMarkSection[] mSkidmarks;

	bool mUpdated;
	Mesh mMesh;

	class CMarkSection
	{
		public Vector3 m_Pos = Vector3.zero;
		public Vector3 m_Normal = Vector3.zero;
		public Vector4 m_Tangent = Vector4.zero;
		public Vector3 m_PosLeft = Vector3.zero;
		public Vector3 m_PosRight = Vector3.zero;
		public float m_Intensity = 0f;
		/// <summary>
		/// Global index of the previous section in the strip, or -1 for the first.
		/// </summary>
		public int m_LastIndex;
	}

	void Awake()
	{
		sInstance = this;
		
		mSkidmarks = new CMarkSection[m_MaxMarks];
		for (int i = 0; i < m_MaxMarks; ++i)
		{
			mSkidmarks[i] = new CMarkSection();
		}
		
		mMesh = new Mesh();
		mMesh.Clear();
		GetComponent<MeshFilter>().mesh = mMesh;
	}
	
	public int AddSkidMark(Vector3 pos, Vector3 normal, float intensity, float width, int lastIndex)
	{
		if (intensity > 1f)
			intensity = 1f;
		// A negative intensity adds nothing and returns -1, which breaks the caller's strip.
		if (intensity < 0f)
			return -1;
		
		CMarkSection cur_cms = mSkidmarks[mNumMarks % m_MaxMarks];
		// Raised along the normal by m_GroundOffset, 0.02 by default.
		cur_cms.m_Pos = pos + normal * m_GroundOffset;
		cur_cms.m_Normal = normal;
		cur_cms.m_Intensity = intensity;
		cur_cms.m_LastIndex = lastIndex;
		
		if (lastIndex != -1)
		{
			CMarkSection last_cms = mSkidmarks[lastIndex % m_MaxMarks];
			
			Vector3 t = cur_cms.m_Pos - last_cms.m_Pos;
			// The cross product of the travel direction and the normal points sideways. Half the
			// width on each side gives the edges; a width of 0.4 places them 0.2 either side.
			Vector3 p = Vector3.Cross(t, normal).normalized;

			Vector3 side = width * 0.5f * p;
			
			cur_cms.m_PosLeft = cur_cms.m_Pos + side;
			cur_cms.m_PosRight = cur_cms.m_Pos - side;

			cur_cms.m_Tangent = new Vector4(p.x, p.y, p.z, 1f);
			
			// A previous section that opened its strip has no edges yet, so it takes this
			// section's tangent and edge points.
			if (last_cms.m_LastIndex == -1)
			{
				last_cms.m_Tangent = cur_cms.m_Tangent;
				last_cms.m_PosLeft = cur_cms.m_Pos + side;
				last_cms.m_PosRight = cur_cms.m_Pos - side;
			}
		}
		
		mUpdated = true;
		
		// Returns the index before incrementing; the caller passes it back as lastIndex.
		return mNumMarks ++;
	}
	
	void LateUpdate()
	{
		if (!mUpdated)
			return;
		
		mUpdated = false;

		int num = 0;
		// The counting pass uses the same filters as the build pass, so the arrays are filled
		// exactly. A predecessor index at or below mNumMarks - m_MaxMarks counts as overwritten;
		// with 1024 slots and 1500 marks, only predecessors above 476 count.
		for (int i = 0; i < mNumMarks && i < m_MaxMarks; ++i)
		{
			if (mSkidmarks[i].m_LastIndex == -1)
				continue;
			if (mSkidmarks[i].m_LastIndex > mNumMarks - m_MaxMarks)
				++num;
		}
		
		int v_num = num * 4;
		
		Vector3[] vertices = new Vector3[v_num];
		Vector3[] normals = new Vector3[v_num];
		Vector4[] tangents = new Vector4[v_num];
		Color[] colors = new Color[v_num];
		Vector2[] uv = new Vector2[v_num];
		
		int[] indices = new int[num * 6];
		
		num = 0;
		for (int i = 0; i < mNumMarks && i < m_MaxMarks; ++i)
		{
			CMarkSection cur_cms = mSkidmarks[i];
			
			if (cur_cms.m_LastIndex == -1)
				continue;
			if (cur_cms.m_LastIndex <= mNumMarks - m_MaxMarks)
				continue;
			
			CMarkSection last_cms = mSkidmarks[cur_cms.m_LastIndex % m_MaxMarks];
			
			int bias = num * 6;
			
			int vi0 = num * 4;
			int vi1 = vi0 + 1;
			int vi2 = vi0 + 2;
			int vi3 = vi0 + 3;
			// The quad runs from the previous section's edges to this section's. u spans the width
			// and v runs along the strip, with two triangles from six indices.
			vertices[vi0] = last_cms.m_PosLeft;
			vertices[vi1] = last_cms.m_PosRight;
			vertices[vi2] = cur_cms.m_PosLeft;
			vertices[vi3] = cur_cms.m_PosRight;
			
			normals[vi0] = last_cms.m_Normal;
			normals[vi1] = last_cms.m_Normal;
			normals[vi2] = cur_cms.m_Normal;
			normals[vi3] = cur_cms.m_Normal;
			
			tangents[vi0] = last_cms.m_Tangent;
			tangents[vi1] = last_cms.m_Tangent;
			tangents[vi2] = cur_cms.m_Tangent;
			tangents[vi3] = cur_cms.m_Tangent;
			
			colors[vi0] = new Color(0f, 0f, 0f, last_cms.m_Intensity);
			colors[vi1] = new Color(0f, 0f, 0f, last_cms.m_Intensity);
			colors[vi2] = new Color(0f, 0f, 0f, cur_cms.m_Intensity);
			colors[vi3] = new Color(0f, 0f, 0f, cur_cms.m_Intensity);
			
			uv[vi0] = new Vector2(0f, 0f);
			uv[vi1] = new Vector2(1f, 0f);
			uv[vi2] = new Vector2(0f, 1f);
			uv[vi3] = new Vector2(1f, 1f);
			
			indices[bias + 0] = vi0;
			indices[bias + 1] = vi2;
			indices[bias + 2] = vi1;
			
			indices[bias + 3] = vi2;
			indices[bias + 4] = vi3;
			indices[bias + 5] = vi1;
			
			num ++;
		}
		
		// Cleared first so that vertex arrays of a new length are not checked against the old
		// triangle list.
		mMesh.Clear();
		mMesh.MarkDynamic();
		mMesh.vertices = vertices;
		mMesh.normals = normals;
		mMesh.tangents = tangents;
		mMesh.triangles = indices;
		mMesh.colors = colors;
		mMesh.uv = uv;
	}
}
