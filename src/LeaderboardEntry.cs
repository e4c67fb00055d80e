/*
 * Fills one leaderboard row's name and points labels and tints both with one color.
 */
using UnityEngine;

public class LeaderboardEntry : MonoBehaviour 
{
	public UILabel name;
	public UILabel points;

	public void setNameAndPoints(string name, string points)
	{
		this.name.text = name;
		this.points.text = points;
	}
	
	public void setColor(Color color)
	{
		name.color = color;
		points.color = color;
	}
}
