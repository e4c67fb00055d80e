using UnityEngine;

/// <summary>
/// This script, when attached to a camera, will allow you to specify a target in world coordinates, that the camera will then
/// be projected onto. This is useful if you want to use a camera to render an object in some world-space location.
/// An example of this would be a camera rendering a 3D object on some UI element, acting like a 3D icon. The camera itself can
/// be animated, allowing you to set up an orbiting icon, or something similar.
/// </summary>
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
[ExecuteInEditMode]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;
	
    void Start()
    {
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}
	
	void LateUpdate()
    {
		if (topLeft != null && bottomRight != null)
        {
			Vector3 p0 = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 p1 = sourceCamera.WorldToScreenPoint(bottomRight.position);
			
			// Screen y grows upward, so bottomRight gives the bottom edge and p0.y - p1.y the
			// height; dividing by the screen size yields normalized 0..1 viewport values.
			Rect rect = new Rect( p0.x / Screen.width, p1.y / Screen.height,
                                 (p1.x - p0.x) / Screen.width, (p0.y - p1.y) / Screen.height);
			
			// Orthographic size follows the rect's share of the screen height: fullSize 1 with a
			// rect 0.25 high gives 0.25.
			float size = fullSize * rect.height;
			
			// Both values are assigned only when they differ.
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
