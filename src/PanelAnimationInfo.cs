using UnityEngine;

/// <summary>
/// Shows and hides a panel by playing its tweens forward (show) or in reverse (hide).
/// </summary>
public class PanelAnimationInfo : MonoBehaviour
{
	public UITweener[] tweens = new UITweener[0];
	public bool isVisible;

	/// <summary>
	/// instant hides the panel's object at once; otherwise its tweens fade it.
	/// </summary>
	public void Animate(bool show, bool instant = false)
	{
		isVisible = show;
		gameObject.SetActive(show || !instant);
		for (int i = 0; i < tweens.Length; i++)
		{
			if (show)
			{
				tweens[i].PlayForward();
			}
			else
			{
				tweens[i].PlayReverse();
			}
		}
	}
}
