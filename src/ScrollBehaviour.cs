/*
 * Scrolls one material's texture by adding uvAnimationRate per second to an offset.
 */
using UnityEngine;

public class ScrollBehaviour : MonoBehaviour {

    public int materialIndex = 0;
    public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
    public string textureName = "_MainTex";

    private Vector2 uvOffset = Vector2.zero;

    void LateUpdate() 
    {
		// The offset grows even while hidden, so the scroll does not pause with the renderer.
		uvOffset += (uvAnimationRate * Time.deltaTime);
        if (renderer.enabled) {
            renderer.materials[materialIndex].SetTextureOffset(textureName, uvOffset);
        }
    }
}
