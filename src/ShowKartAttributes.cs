/*
 * Holds a list of karts and a spacing value; its methods do nothing.
 */
using UnityEngine;

public class ShowKartAttributes : MonoBehaviour
{
	public KartControl[] karts;
	public float spaceSize = 2;

	void Start()
	{
	}
	
	void Update()
	{
	}
}
