/*
 * Moves the rigidbody's centre of mass to the marker transform's local position.
 */
using UnityEngine;

public class SetCOM : MonoBehaviour
{
	public Transform m_COM;
	
	void Start()
	{
		rigidbody.centerOfMass = m_COM.localPosition;
	}
}
