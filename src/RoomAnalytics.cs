using UnityEngine;


/// <summary>
/// Adds no behaviour beyond its Photon base class.
/// </summary>
public class RoomAnalytics : Photon.PunBehaviour {

	
	// Use this for initialization
	void Start () {
		
	}
	


}
