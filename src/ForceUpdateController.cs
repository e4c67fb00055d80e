/*
 * Shows a force-update panel when the current version appears in a given text of versions, and
 * hides it again when the player closes it or goes to download.
 */
using UnityEngine;
using System;


public class ForceUpdateController : MonoBehaviour
{
	public PanelAnimationInfo forceUpdatePanel;
	private string versionsForceingUpdate = string.Empty;
	
	public bool showForceUpdatePopup(string versionsForceingUpdate)
	{
		// The stored copy is set only while it is still empty, but the check below uses the
		// parameter.
		if(this.versionsForceingUpdate == string.Empty)
			this.versionsForceingUpdate = versionsForceingUpdate;
		
		// Contains is a substring test, so a current version of 12 also matches a text holding
		// 112.
		if(versionsForceingUpdate.Contains(PrefsKeysMain.getCurrentVersion().ToString()))
		{
			showForceUpdate(true);
			return true;
		}
		else
		{
			return false;
		}
			
	}
	
	public void closePressed()
	{
		showForceUpdate(false);
	}
	
	public void downloadPressed()
	{
		Application.OpenURL(Localization.Get(GlobalURLs.getGameLinkWithPlatform()));
		showForceUpdate(false);
	}
	
	private void showForceUpdate(bool show)
	{
		forceUpdatePanel.Animate(show, false);
	}
}
