using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Controller bindings of a screen that only goes forward or back: the confirm button clicks the first
/// forward button that the player can see and press, the back button the first such back button.
/// </summary>
public class WirelessControllerSimpleMenuBindings : WirelessControllerInputBindings
{
	public List<UIButton> forwardButtons;
	public List<UIButton> backButtons;

	public override void Button4Down()
	{
		clickFirstUsable(forwardButtons);
	}

	public override void Button2Down()
	{
		clickFirstUsable(backButtons);
	}

	private void clickFirstUsable(List<UIButton> buttons)
	{
		if(buttons == null)
		{
			return;
		}
		for(int i = 0; i < buttons.Count; i++)
		{
			if(buttons[i] != null && buttons[i].gameObject.activeInHierarchy && IsButtonVisible(buttons[i].gameObject) && IsButtonEnabled(buttons[i]))
			{
				buttons[i].SendMessage("OnClick");
				return;
			}
		}
	}

	/// <summary>
	/// A button is seen unless a widget on it or above it is faded out.
	/// </summary>
	public bool IsButtonVisible(GameObject button)
	{
		for(Transform t = button.transform; t != null; t = t.parent)
		{
			UIWidget widget = t.GetComponent<UIWidget>();
			if(widget != null && widget.alpha <= 0.01f)
			{
				return false;
			}
		}
		return true;
	}

	public bool IsButtonEnabled(UIButton button)
	{
		return button.isEnabled;
	}
}
