/*
 * Drives a camera speed-line particle effect. Each LateUpdate maps the followed kart's vertical
 * speed through a curve to an emission rate, playing the particles while the rate is positive and
 * stopping them otherwise.
 */
using UnityEngine;

public class AccelerationLineEffect : MonoBehaviour {
	
	public ParticleSystem m_AccelLine;

	public AnimationCurve m_EmissionBySpeedCurve;

	CameraController mController;

	void Start()
	{
		
		m_AccelLine.Stop();

		mController = GetComponent<CameraController>();
	}
	
	void LateUpdate()
	{
		float emission = m_EmissionBySpeedCurve.Evaluate( mController.target.getVerticalSpeed );
		
		if(emission > 0f)
		{
			if(m_AccelLine.isStopped)
			{
				m_AccelLine.Play();
			}

			m_AccelLine.emissionRate = emission;
		}
		else
		{
			if(m_AccelLine.isPlaying)
			{
				m_AccelLine.Stop();
			}
		}
	}

	/// <summary>
	/// Any rate set here is replaced by the next LateUpdate, which recomputes it from the curve.
	/// </summary>
	public void SetEmission(float emission)
	{
		if(m_AccelLine.isStopped)
		{
			m_AccelLine.Play();
		}

		m_AccelLine.emissionRate = emission;
	}
}
