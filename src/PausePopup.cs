using UnityEngine;

/// <summary>
/// The pause screen; its replay button shows only while a recording can be replayed.
/// </summary>
public class PausePopup : MonoBehaviour
{
	public PanelAnimationInfo panel;
	public GameObject everyplayButton;

	public void showPopup(bool show, bool everyPlayOn)
	{
		panel.Animate(show, false);
		if (everyplayButton != null)
		{
			everyplayButton.SetActive(show && everyPlayOn);
		}
	}
}
