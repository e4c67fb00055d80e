using UnityEngine;

/// <summary>
/// The replay frame: a texture showing the recording's thumbnail and a play button, moved onto
/// one of the replayer's positioning textures.
/// </summary>
public class EPFrame : MonoBehaviour
{
	public UITexture thumbnailTexture;
	public TweenScale playButtonTween;

	public void changePosition(UITexture target)
	{
		transform.position = target.transform.position;
		thumbnailTexture.width = target.width;
		thumbnailTexture.height = target.height;
	}

	public void showPlayerWithTexture(Texture2D texture, bool animatePlayButton)
	{
		gameObject.SetActive(true);
		thumbnailTexture.mainTexture = texture;
		if (animatePlayButton && playButtonTween != null)
		{
			playButtonTween.ResetToBeginning();
			playButtonTween.PlayForward();
		}
	}

	public void hidePlayer(Texture2D defaultTexture)
	{
		thumbnailTexture.mainTexture = defaultTexture;
		gameObject.SetActive(false);
	}
}
