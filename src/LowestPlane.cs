/*
 * Any rigidbody tagged Car that enters this trigger or hits this collider is sent startRespawn,
 * with no error if nothing handles it.
 */
using UnityEngine;

/**
 * 封底
 */
public class LowestPlane : MonoBehaviour
{
	private void OnTriggerEnter( Collider other )
	{
		TriggerIt( other.attachedRigidbody );
	}
	
	private void OnCollisionEnter( Collision other )
	{
		TriggerIt( other.rigidbody );
	}
	
	private void TriggerIt( Rigidbody r )
	{
		if ( r.tag == "Car" )
		{
			r.SendMessage( "startRespawn", SendMessageOptions.DontRequireReceiver );
		}
	}
}
