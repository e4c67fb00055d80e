/*
 * Builds a region button whose child label shows the region code with a localized name. refresh
 * shows the button only when NetworkRegionManager.CheckRegion accepts the code text, and lights
 * the highlight when the code matches the current cloud region. buttonPressed and disableHighlight
 * set the highlight directly.
 */
using UnityEngine;

public class RegionButton : MonoBehaviour
{
	public CloudRegionCode RegionCode;	
	public UISprite buttonHighLight;
	
	// Use this for initialization
	private void Awake ()
	{
		//set label
		GetComponentInChildren<UILabel>().text = GetRegionNameFromCode(RegionCode);
	}
	
	/// <summary>
	/// Example: eu gives "eu (" plus Localization.Get("Europe") plus ")"; any unlisted code gives
	/// only its enum name.
	/// </summary>
	private string GetRegionNameFromCode(CloudRegionCode code){
		switch(code){
		case CloudRegionCode.eu:
			return CloudRegionCode.eu.ToString()+" ("+Localization.Get("Europe")+")";
		case CloudRegionCode.us:
			return CloudRegionCode.us.ToString()+" ("+Localization.Get("United States")+")";
		case CloudRegionCode.asia:
			return CloudRegionCode.asia.ToString()+" ("+Localization.Get("Asia")+")";
		case CloudRegionCode.jp:
			return CloudRegionCode.jp.ToString()+" ("+Localization.Get("Japan")+")";
		case CloudRegionCode.au:
			return CloudRegionCode.au.ToString()+" ("+Localization.Get("Australia")+")";
		default:
			return code.ToString();
		}

	}


	public void refresh(){
		bool canActivate =NetworkRegionManager.CheckRegion(RegionCode.ToString());
		// Hides this button when the region is not allowed; the highlight below is still updated.
		gameObject.SetActive(canActivate);

		

		//check current highlight
		if(PhotonNetwork.networkingPeer.CloudRegion == RegionCode){
			buttonHighLight.enabled = true;
		} else {
			buttonHighLight.enabled = false;
		}


	}
	
	public void buttonPressed(){
		buttonHighLight.enabled = true;

	}
	public void disableHighlight(){
		buttonHighLight.enabled = false;
	}



}
