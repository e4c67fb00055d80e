/*
 * Reapplies the chosen ambient light colour every frame, also in the editor.
 */
using UnityEngine;
using WellFired;

namespace WellFired
{
	[ExecuteInEditMode]
	public class AmbientLightAdjuster : MonoBehaviour 
	{
		public Color ambientLightColor = Color.red;
		
		void Update ()
		{
			RenderSettings.ambientLight = ambientLightColor;
		}
	}
}
