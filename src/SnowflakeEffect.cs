/*
 * Stops the camera's snowflake particles while the camera is under water or a collider on layer
 * mask 1536 (layers 9 and 10) lies anywhere above it, and restarts them otherwise.
 * InitSnowflakeForPlayer attaches this component to a camera and gives it its own particle
 * instance.
 */
using UnityEngine;

public class SnowflakeEffect : MonoBehaviour 
{
	[System.NonSerialized]
	public ParticleSystem mSnowflake;

	private Transform mTransform;
	private Ray mRay;
	private BelowWaterEffect mBelowWaterEffect;

	private void Start()
	{
		mTransform = transform;
		// The ray always points straight up, and only its origin follows the camera each frame.
		mRay.direction = Vector3.up;
		mBelowWaterEffect = GetComponent<BelowWaterEffect>();
	}

	private void Update() 
	{
		if (KartGameManager.sGamePause) return;

		mRay.origin = mTransform.position;
		
		if (mBelowWaterEffect.isBelowWater || Physics.Raycast(mRay, float.PositiveInfinity, 1536) )
		{
			if (mSnowflake.isPlaying)
				mSnowflake.Stop();
		}
		else
		{
			if (mSnowflake.isStopped)
				mSnowflake.Play();
		}
	}

	public static void InitSnowflakeForPlayer(CameraController cam, int layer)
	{
		// A camera is set up once: a later call, as after a second intro, leaves its snowflakes alone.
		if (cam.GetComponent<SnowflakeEffect>() != null)
			return;
		ParticleSystem fxSnowflake = Items.sItemAttr.m_FxSnowflake;
		Transform  snowflakeTrans = fxSnowflake.transform;
		SnowflakeEffect snowflakeEffect = cam.gameObject.AddComponent<SnowflakeEffect>();
		// The instance is created as a child of the camera, at the prefab's local position.
		snowflakeEffect.mSnowflake = Utility.CreateInstance<ParticleSystem>(fxSnowflake, cam.transform, 
		                                                                    snowflakeTrans.localPosition, Quaternion.identity);
		snowflakeEffect.mSnowflake.gameObject.layer = layer;
	}
}
