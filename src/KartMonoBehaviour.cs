/*
 * Gives each kart component the GameObject's single KartEventManager, adding one if it is missing.
 * Overrides must call base.Awake.
 */
using UnityEngine;

public class KartMonoBehaviour : MonoBehaviour
{
	protected KartEventManager mEventDispatcher;

	protected virtual void Awake()
	{
		mEventDispatcher = GetComponent<KartEventManager>();
		if (mEventDispatcher == null)
		{
			mEventDispatcher = gameObject.AddComponent<KartEventManager>();
		}
	}
}
