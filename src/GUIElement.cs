/*
 * Gathers the HUD's label and tween references in one serializable block so they can be assigned
 * in the inspector; it holds no logic. Each label size pairs a label with alpha and scale tweens,
 * and each resource row pairs a total label with an added-amount label that has alpha and position
 * tweens.
 */
using UnityEngine;

/// <summary>
/// The HUD labels and the tweens that LabelController animates.
/// </summary>
[System.Serializable]
public class GUIElement
{
	public UILabel smallLabel;
	public TweenAlpha smallLabelAlpha;
	public TweenScale smallLabelScale;

	public UILabel mediumLabel;
	public TweenAlpha mediumLabelAlpha;
	public TweenScale mediumLabelScale;

	public UILabel bigLabel;
	public TweenAlpha bigLabelAlpha;
	public TweenScale bigLabelScale;

	public UILabel PointsLabel;
	public UILabel TimerLabel;

	public UILabel ResourcesGoldLabel;
	public UILabel ResourcesGoldAddedLabel;
	public TweenAlpha ResourcesGoldAddedAlpha;
	public TweenPosition ResourcesGoldAddedPosition;

	public UILabel ResourcesGemsLabel;
	public UILabel ResourcesGemsAddedLabel;
	public TweenAlpha ResourcesGemsAddedAlpha;
	public TweenPosition ResourcesGemsAddedPosition;
}
