/*
 * Applies WASD forces to the attached rigidbody in its local frame, scaled by frame time, unless
 * the assigned cutscene is playing.
 */
using UnityEngine;

namespace WellFired
{
	public class BasicCharacterControls : MonoBehaviour
	{
		public USSequencer cutscene;
		public float strength = 10.0f;
	
		void Update ()
		{
			if(cutscene && cutscene.IsPlaying)
				return;
			
			float strength = this.strength * Time.deltaTime;
			
			// W and A push along local negative X and Z; S and D push the opposite ways.
			if(Input.GetKey(KeyCode.W)) 
			{
				rigidbody.AddRelativeForce(-strength, 0.0f, 0.0f);
			}
			
			if(Input.GetKey(KeyCode.S)) 
			{
				rigidbody.AddRelativeForce(strength, 0.0f, 0.0f);
			}
			
			if(Input.GetKey(KeyCode.A))
			{
				rigidbody.AddRelativeForce(0.0f, 0.0f, -strength);
			}
			
			if(Input.GetKey(KeyCode.D))
			{
				rigidbody.AddRelativeForce(0.0f, 0.0f, strength);
			}	
		}
	}
}
