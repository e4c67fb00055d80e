/*
 * Scene component that publishes itself through a static instance, exposes its banner anchors, and
 * forwards banner presses to InfoFeedback.
 */
using UnityEngine;

public class InHouseAdBanner : MonoBehaviour {

    public static InHouseAdBanner instance;
    public BannerAnchors banner;

    private void Awake()
    {
        instance = this;
    }

    public BannerAnchors getBanner()
    {
        return banner;
    }
    public void bannerPressed()
    {
        InfoFeedback.Instance.inHouseAdBannerPressed();
    }
}

[System.Serializable]
public class BannerAnchors
{
    public PanelAnimationInfo bannerAnimation;
    public UITexture bannerTexture;
}
