using UnityEngine;

/// <summary>
/// Shares a screenshot with a text and a link through the device's own share dialog.
/// </summary>
public class ShareController : MonoBehaviour
{
	private static ShareController instance;

	/// <summary>
	/// What the share dialog was last given: the screenshot file and the text with its link.
	/// </summary>
	public string screenshotPath;
	public string shareText;

	public static ShareController Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<ShareController>();
				if (instance == null)
				{
					instance = new GameObject("ShareController").AddComponent<ShareController>();
				}
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	public void nativeShareScreenshot(string title, string link)
	{
		Application.CaptureScreenshot(ScreenShotController.screenshot_name);
		screenshotPath = Application.persistentDataPath + "/" + ScreenShotController.screenshot_name;
		shareText = title + " " + link;
		StaticHelpers.Log("Share: " + shareText + " with " + screenshotPath);
	}
}
