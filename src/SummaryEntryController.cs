/*
 * Fills one row of the match summary: player name and points, gradient for the local player,
 * crown, reward icon and amount.
 */
using UnityEngine;

public class SummaryEntryController : MonoBehaviour
{
	public UISprite gemRewardSprite;
	public UISprite goldRewardSprite;
	public UILabel rewardValue;
	public UISprite crown;	
	public UILabel playerName;
	public UILabel playerPoints;

	
	public void setPlayerData(string namePlace, string points){
		playerName.text = namePlace;
		// Points get a ": " prefix, so "120" shows as ": 120".
		playerPoints.text = ": "+points;
	}

	public void markAsActualPlayer(){
		playerName.applyGradient = true;
	}
	
	public void showCrown(bool show){
		crown.enabled = show;
	}
	
	/// <summary>
	/// The parameter shadows the label field, hence this.rewardValue. Example: setReward(50, false)
	/// shows the gem sprite and the text "+50".
	/// </summary>
	public void setReward(int rewardValue,bool goldReward=true){
		if(goldReward){
			goldRewardSprite.enabled = true;
			gemRewardSprite.enabled = false;
		} else {
			goldRewardSprite.enabled = false;
			gemRewardSprite.enabled = true;
		}
		this.rewardValue.text = "+"+rewardValue;
	}
	
	public float getNameLabelHeight(){
		return playerName.height;
	}

}
