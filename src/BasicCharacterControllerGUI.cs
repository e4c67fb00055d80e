/*
 * Draws an immediate-mode text overlay every GUI pass, explaining the sample scene, WASD movement
 * and the red trigger volume that starts the sequence.
 */
using UnityEngine;

public class BasicCharacterControllerGUI : MonoBehaviour
{
	void OnGUI()
	{
		GUILayout.TextArea("This is a small Sample Scene, showing how you might seamlessly transition from a Dynamic Gameplay camera into a cutscene.");
		GUILayout.Space(10.0f);
		GUILayout.TextArea("W, A, S and D : Move Character.");
		GUILayout.TextArea("Move into the RED trigger volume to trigger the small sequence.");
	}
}
