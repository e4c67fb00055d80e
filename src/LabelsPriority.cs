using UnityEngine;

/// <summary>
/// A big label waiting in LabelController's queue: lower Priority shows first.
/// </summary>
public class LabelsPriority
{
	public int Priority;
	public string Text;
	public Color Color;

	public LabelsPriority(int priority, string text, Color color)
	{
		Priority = priority;
		Text = text;
		Color = color;
	}
}
