/*
 * Drives a connection message panel: Show hides the loading indicator, sets MsgLabel when it is
 * assigned and animates the panel in, Hide animates it out, and LoadMenu loads the multiplayer
 * game-select scene.
 */
using UnityEngine;

public class ConnectionDialog : MonoBehaviour
{

	public UILabel MsgLabel;
	
	
	private PanelAnimationInfo animationInfo;

	void Awake()
	{
		// Cached here because Hide and Show use it directly.
		animationInfo = GetComponent<PanelAnimationInfo>();
	}
	
	public void Hide()
	{
		animationInfo.Animate(false, false);
	}
	public void LoadMenu()
	{
		StaticHelpers.Log("Going back to menu after error");
		Application.LoadLevel(SceneManager.multiplayerGameSelect);
	}
	
	public void Show(string text, bool yesNo = false)
	{
		InfoFeedback.Instance.hideLoading();
		
		if(MsgLabel != null){
			MsgLabel.text = text;
		}
		
		animationInfo.Animate(true, false);
	}

}
