// Stands in for NGUI's UIButton: a button with its normal sprite that, while enabled, runs its onClick delegates when clicked.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public string normalSprite;
	public List<EventDelegate> onClick = new List<EventDelegate>();

	public bool isEnabled
	{
		get { return enabled; }
		set { enabled = value; }
	}

	void OnClick()
	{
		if (!isEnabled) return;
		foreach (EventDelegate d in onClick)
		{
			d.target.SendMessage(d.methodName);
		}
	}
}

// The inspector's wiring of a click to a method on a script.
public class EventDelegate
{
	public MonoBehaviour target;
	public string methodName;

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		this.target = target;
		this.methodName = methodName;
	}
}
