/*
 * Fills the result labels from values the caller has already worked out, lights each star whose
 * threshold the points reach, and shows or hides the share-reward popup. showPopup also drives an
 * optional replay alongside the result.
 */
using UnityEngine;

/// <summary>
/// The time challenge's result screen: score, stars against the level's thresholds, record,
/// rewards, and the share-for-a-reward offer.
/// </summary>
public class RecordPopup : MonoBehaviour
{
	public PanelAnimationInfo panel;
	public UILabel pointsLabel;
	public UILabel recordLabel;
	public UILabel goldLabel;
	public UILabel gemsLabel;
	public UISprite[] stars = new UISprite[3];
	public GameObject newRecordSign;
	public PanelAnimationInfo rewardPopup;
	public UILabel rewardLabel;

	public void setRecordData(int points, int oneStarThreshold, int twoStarThreshold, int threeStarThreshold, int goldAward,
	                          int gemAwardFirstStar, int gemAwardSecondStar, int gemAwardThirdStar, int previousRecord, int previousStars,
	                          bool isNewRecord, bool showRewardPopup, bool rewardInGold, int rewardValue)
	{
		int[] thresholds = new int[] { oneStarThreshold, twoStarThreshold, threeStarThreshold };
		pointsLabel.text = points.ToString();
		recordLabel.text = (isNewRecord ? points : previousRecord).ToString();
		newRecordSign.SetActive(isNewRecord);
		goldLabel.text = "+" + goldAward;
		// The gem line is the sum of the three per-star awards: 0, 5 and 10 show "+15".
		gemsLabel.text = "+" + (gemAwardFirstStar + gemAwardSecondStar + gemAwardThirdStar);
		for (int i = 0; i < stars.Length; i++)
		{
			// Each star is checked against its own threshold: with 100, 200 and 300 and 250
			// points, the first two light. thresholds has three entries, so stars must hold no
			// more than three sprites.
			stars[i].enabled = points >= thresholds[i];
		}
		rewardLabel.text = rewardValue + " " + Localization.Get(rewardInGold ? "gold" : "gems");
		rewardPopup.Animate(showRewardPopup, false);
	}

	public void showPopup(bool show, EveryplayReplayer replayer)
	{
		panel.Animate(show, false);
		// Without a replayer, only the panel is animated.
		if (replayer == null)
		{
			return;
		}
		if (show)
		{
			replayer.startStopCoroutine();
			replayer.startShowFrameCoroutine();
		}
		else
		{
			replayer.hideReplayer();
		}
	}

	public void hideRewardPopup()
	{
		rewardPopup.Animate(false, false);
	}
}
