/*
 * Controls the region picker panel. OpenWindow animates the panel in and refreshes every button.
 * SwitchRegion clears highlights, reports the current and chosen regions, disconnects, connects to
 * the new region and notifies parents with RegionSwitched.
 */
using UnityEngine;

public class RegionDialogController : MonoBehaviour
{

	private PanelAnimationInfo panelAnimationInfo;
	
	public UIGrid RegionBtnGrid;
	
	public RegionButton[] regionButtons;
	
	
	void Awake()
	{
		panelAnimationInfo = GetComponent<PanelAnimationInfo>();
	}
	
	
	
	public void SwitchRegion(CloudRegionCode code){
		disableAllHighlights();
		MultiplayerAnalyticsController.reportRegionSwitchedClicked(NetworkUtils.CurrentRegion.ToString(),code.ToString());
		
		NetworkConnector.Instance.Disconnect();
		NetworkConnector.Instance.Connect(code);
		SendMessageUpwards("RegionSwitched",code, SendMessageOptions.DontRequireReceiver);
	}
	
	
	public void OpenWindow(){
		panelAnimationInfo.Animate(true, false);
		
		refreshRegions();
	}
	
	public void CloseWindow(){
		panelAnimationInfo.Animate(false, false);
	}
	
	public void refreshRegions(){
		for(int i = 0;i<regionButtons.Length ;i++){
			regionButtons[i].refresh();
		}
		// Runs after the refresh loop so the grid lays out again once buttons may have been shown
		// or hidden.
		RegionBtnGrid.Reposition();
	}

	public void disableAllHighlights(){
		for(int i = 0;i<regionButtons.Length ;i++){
			regionButtons[i].disableHighlight();
		}
	}
	

}
