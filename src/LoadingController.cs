using UnityEngine;

/// <summary>
/// The loading screen between scenes, kept across scene loads.
/// </summary>
public class LoadingController : MonoBehaviour
{
	private static LoadingController instance;

	public PanelAnimationInfo loadingPanel;

	public static LoadingController Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(LoadingController)) as LoadingController;
				if (instance == null)
				{
					instance = new GameObject("LoadingController").AddComponent<LoadingController>();
				}
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	/// <summary>
	/// Hides the loading screen at once, without its fade.
	/// </summary>
	public void hideLoadingForce()
	{
		if (loadingPanel != null)
		{
			loadingPanel.Animate(false, true);
		}
	}
}
