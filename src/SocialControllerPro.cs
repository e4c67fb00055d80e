using UnityEngine;

/// <summary>
/// Posts a screenshot with a text to Facebook or Twitter through their share pages, and tells
/// the receiver how the post went. While the device is offline every post fails.
/// </summary>
public class SocialControllerPro : MonoBehaviour
{
	private static SocialControllerPro instance;
	private SocialControllerInterface receiver;

	public static SocialControllerPro Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<SocialControllerPro>();
				if (instance == null)
				{
					instance = new GameObject("SocialControllerPro").AddComponent<SocialControllerPro>();
				}
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	public void setReceiver(SocialControllerInterface newReceiver)
	{
		receiver = newReceiver;
	}

	/// <summary>
	/// Shares the page with its title and description; the picture is the screenshot when
	/// useScreenshot is set, else the given picture link.
	/// </summary>
	public void postFBScreenShot(string pageLink, string title, string description, string pictureLink, bool useScreenshot)
	{
		string picture = useScreenshot ? "file://" + Application.persistentDataPath + "/" + ScreenShotController.screenshot_name : pictureLink;
		post("https://www.facebook.com/sharer/sharer.php?u=" + escape(pageLink) + "&title=" + escape(title)
		     + "&description=" + escape(description) + "&picture=" + escape(picture), useScreenshot);
	}

	public void postTWScreenShot(string link, string title, string description)
	{
		post("https://twitter.com/intent/tweet?text=" + escape(title + " " + description) + "&url=" + escape(link), true);
	}

	private void post(string shareUrl, bool withScreenshot)
	{
		if (!ConnectionChecker.isConnectedToInternet())
		{
			StaticHelpers.Log("SocialControllerPro: offline, post failed");
			if (receiver != null)
			{
				receiver.postFailed();
			}
			return;
		}
		if (withScreenshot)
		{
			Application.CaptureScreenshot(ScreenShotController.screenshot_name);
		}
		Application.OpenURL(shareUrl);
		if (receiver != null)
		{
			receiver.postSuccess();
		}
	}

	private static string escape(string text)
	{
		return System.Uri.EscapeDataString(text == null ? string.Empty : text);
	}
}
