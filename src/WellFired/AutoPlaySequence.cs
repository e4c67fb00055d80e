/*
 * Plays an assigned sequence once, after a delay measured in accumulated frame time from the first
 * update.
 */
using UnityEngine;
using WellFired;

namespace WellFired
{
	public class AutoPlaySequence : MonoBehaviour 
	{
		public USSequencer sequence;
		
		public float delay = 1.0f;
		private float currentTime = 0.0f;
		
		private bool hasPlayed = false;
	
		void Start() 
		{
			if(!sequence)
			{
				Debug.LogError("You have added an AutoPlaySequence, however you haven't assigned it a sequence", gameObject);
				return;
			}
		}
		
		void Update () 
		{
			// Once the sequence has played, updates stop counting, so it is started only one time.
			if(hasPlayed)
				return;
			
			currentTime += Time.deltaTime;
			
			if(currentTime >= delay && sequence)
			{
				sequence.Play();
				hasPlayed = true;
			}
		}
	}
}
