using UnityEngine;

/// <summary>
/// The "time to upgrade your character" popup.
/// </summary>
public class TimeToUpgradeCharacter : MonoBehaviour
{
	public PanelAnimationInfo panel;

	public void show()
	{
		panel.Animate(true, false);
	}

	public void hide()
	{
		panel.Animate(false, false);
	}
}
