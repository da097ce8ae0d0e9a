/*
 * Unity behaviour with an empty constructor and an empty SetProspectInfo method.
 */
using UnityEngine;

public class PCDIprospect : UnityBehaviour {

    public PCDIprospect()
    {   
    }
	
	public void SetProspectInfo(PlayerCard player)
    {
	
	}
}
