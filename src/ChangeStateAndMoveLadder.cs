/*
 * proceed opens the linked doors, moves the linked NPC to the configured state and plays the
 * ladder sound. About 0.8 seconds later, scream plays the NPC sound and awards the points that
 * Start copied from the interaction.
 */
using UnityEngine;

public class ChangeStateAndMoveLadder : MonoBehaviour 
{
	public NPC_AI aiToChange;
	public NPC_AI.AiState stateToChange	= NPC_AI.AiState.Idle;
	public OpenDoors doors;
	public AnimationSoundSerialized soundLadder;
	public AnimationSoundSerialized soundNPC;
	
	public string finishString;
	public Interaction interaction;
	
	public Color labelColor;
	
	/// <summary>
	/// Stays 0 when no interaction is assigned, so the finish label is still shown but awards no
	/// points.
	/// </summary>
	private int pts;
	
	void Start ()
	{
		if(interaction != null)
		{
			pts = interaction.pointsForCompletion;
		}
	}
	
	public void proceed()
	{
		if(doors != null)
		{
			doors.open();	
		}
		
		if(aiToChange != null)
		{
			aiToChange.changeState(stateToChange);
		}
		
		CharacterSounds.playCustomSound(soundLadder, transform.position);
		// Invoke looks the method up by name, so renaming scream stops the delayed call without
		// any compile error.
		Invoke("scream", 0.8f);
	}
	
	public void scream()
	{
		if(aiToChange != null)
		{
			CharacterSounds.playCustomSound(soundNPC, aiToChange.transform.position);
		}
		PointController.Instance.addComboFinishedPoints(pts, finishString, labelColor, false);
	}
}
