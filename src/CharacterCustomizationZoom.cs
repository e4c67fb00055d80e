using UnityEngine;

/// <summary>
/// Moves the customization camera close to the neck (collars) and back.
/// </summary>
public class CharacterCustomizationZoom : MonoBehaviour
{
	public Transform zoomedPosition;
	public float speed = 5f;

	private Vector3 normalPosition;
	private Vector3 targetPosition;

	void Awake()
	{
		normalPosition = transform.position;
		targetPosition = normalPosition;
	}

	public void zoom(bool zoomIn)
	{
		targetPosition = zoomIn ? zoomedPosition.position : normalPosition;
	}

	void Update()
	{
		transform.position = Vector3.Lerp(transform.position, targetPosition, Mathf.Clamp01(speed * Time.deltaTime));
	}
}
