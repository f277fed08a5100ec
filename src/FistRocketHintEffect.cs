/*
 * Each frame, the green and blue channels of the sprite swing between 0 and 1, and the hint is
 * pinned to the screen edge in the direction from the player to the rocket. The label shows the
 * distance between them, and a warning sound loops. The camera, player and rocket must be assigned
 * before the first Update.
 */
using UnityEngine;

public class FistRocketHintEffect : MonoBehaviour
{
	public UISprite m_Spr;
	public UILabel m_Lbl;

	[System.NonSerialized]		
	public Camera m_Camera;
	[System.NonSerialized]
	public Transform	m_Player;
	[System.NonSerialized]
	public Transform	m_Rocket;

	private static Vector2 sVCenter = new Vector2(0.5f, 0.5f);
	private Transform mTransform;
	private Transform mLbTransform;

	void Start()
	{
		mTransform = transform;
		mLbTransform = m_Lbl.transform;
	}

	float mLastAudioTime = 0;

	void Update()
	{
		//update color
		{
			Color clr = m_Spr.color;
			float g = 0.5f + 0.5f * Mathf.Sin(Time.time * 20);
			clr.g = g;
			clr.b = g;
			m_Spr.color = clr;		
		}
		
		//update position
		Vector3 posW0	= m_Player.position;
		Vector3 posW1	= m_Rocket.position;
		Vector3 posS0	= m_Camera.WorldToViewportPoint(posW0);
		Vector3 posS1	= m_Camera.WorldToViewportPoint(posW1);
		Vector2	dirS0	= ((Vector2)posS0) - sVCenter;
		Vector2	dirS1	= ((Vector2)posS1) - sVCenter;
		// Points behind the camera (negative z) come out mirrored from the viewport projection, so
		// the offset from the center is negated to keep the direction correct.
		if(posS0.z < 0)
			dirS0 *= -1;
		if(posS1.z < 0)
			dirS1 *= -1;

		Vector2 dirS = dirS1 - dirS0;
		// Solve for where the ray from the player toward the rocket leaves the square from -0.5 to
		// 0.5, and keep the nearer edge. For example, with dirS0 (0,0) and dirS (0.2,0.1), t0 is
		// 2.5 and t1 is 5, so rs is (0.5,0.25), which is on the right edge.
		float t0 = ((dirS.x<0 ? -0.5f : 0.5f) - dirS0.x) / dirS.x;
		float t1 = ((dirS.y<0 ? -0.5f : 0.5f) - dirS0.y) / dirS.y;
		Vector2	rs = dirS0 + (t0 < t1 ? t0 : t1) * dirS;

		{
			float w = 800 * m_Camera.aspect;
			float x = w * rs.x;
			if(KartGameManager.sMode == KartGameManager.Mode_P2)
			{
				Rect rc = m_Camera.rect;
				// In two-player mode the x value is shifted by the camera's viewport x. A camera
				// rect x of 0 moves it by -0.5w, and 0.5 moves it by +0.5w.
				x += w * (rc.x * 2f - 0.5f);
			}

			mTransform.localPosition = new Vector3(
				  x
				, 800 * rs.y
				, 0);
		}
		mTransform.localRotation = Quaternion.Euler(0, 0, Mathf.Rad2Deg * Mathf.Atan2(dirS.y, dirS.x));

		m_Lbl.text = Vector3.Distance(posW0, posW1).ToString("F1");
		mLbTransform.rotation = Quaternion.identity;

		// The clip restarts once its own length has passed since the last start.
		if(Time.time - mLastAudioTime >= AudioManager.sInstance.mAudioReference.sfx22_rocket_warning.m_Clip.length)
		{
			AudioManager.sInstance.PlayUISound(AudioManager.sInstance.mAudioReference.sfx22_rocket_warning);
			mLastAudioTime = Time.time;
		}
	}
}
