using UnityEngine;

/// <summary>
/// A place in the level where the player can start a sequence (and the points its completion is
/// worth). A level's start cinematic is wired as InteractionController's activeInteraction.
/// </summary>
public class Interaction : MonoBehaviour
{
	public PrefsKeys.InteractionType type;
	public int pointsForCompletion;
	public WellFired.USSequencer sequence;

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject == InteractionController.Instance.player)
		{
			InteractionController.Instance.setActiveInteraction(this);
		}
	}

	void OnTriggerExit(Collider col)
	{
		if (col.gameObject == InteractionController.Instance.player && InteractionController.Instance.activeInteraction == this)
		{
			InteractionController.Instance.setActiveInteraction(null);
		}
	}
}
