/*
 * Holds a kart's chosen parts in two sets: the show fields follow what is being previewed, and the
 * plain fields keep only owned parts. Each setter always updates the preview and updates the owned
 * part only when owned is true.
 */
using UnityEngine;

public class KartChart
{
	public PrefabReferEx	wheel	= null;
	public PrefabReferEx	car		= null;
	public PrefabReferEx	glider	= null;
	public PrefabRefer		role	= null;
	
	public PrefabReferEx	showWheel	= null;
	public PrefabReferEx	showCar		= null;
	public PrefabReferEx	showGlider	= null;
	public PrefabRefer		showRole	= null;
		
	public Transform		wheelBase	= null;
	public Texture2D		color	= null;
	public int				curTex	= 0;
	
	public void setWheel(PrefabReferEx wheel, bool owned)
	{
		showWheel = wheel;
		if(owned)
			this.wheel = wheel;
	}
	
	public void setCar(PrefabReferEx car, bool owned)
	{
		showCar = car;
		if(owned)
			this.car = car;
	}
	
	public void setGlider(PrefabReferEx glider, bool owned)
	{
		showGlider = glider;
		if(owned)
			this.glider = glider;
	}
	
	public void setRole(PrefabRefer role, bool owned)
	{
		showRole = role;
		if(owned)
			this.role = role;
	}
	
	/// <summary>
	/// Puts the preview back to the last owned parts.
	/// </summary>
	public void showOwnedParts()
	{
		showWheel	= wheel;
		showCar		= car;
		showGlider	= glider;
		showRole	= role;
	}
}
