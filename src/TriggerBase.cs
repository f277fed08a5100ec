/*
 * Shared settings for trigger subclasses: which events react and which tag they match.
 */
using UnityEngine;

public abstract class TriggerBase : MonoBehaviour {
	public bool m_TriggerEnter = false;
	public bool m_TriggerExit = false;
	public bool m_TriggerStay = true;
	public string m_TagMask = "Car";
}
