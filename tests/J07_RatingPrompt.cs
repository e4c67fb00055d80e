/*
 * Tests when the rating prompt is offered. After a level it needs a new record and at least one
 * star, gated by levels loaded. In the main menu it is gated by multiplayer wins or rounds. There
 * are at most two asks, each later ask measured from the last one, and none once the player said
 * yes. The store link opened on yes must start with androidRatingUrl.
 */
using UnityEngine;
using Xunit;

public class J07_RatingPrompt
{
	[Fact]
	public void J07_RecordAfterEnoughLevelsAsksAndYesOpensTheStore()
	{
		Engine.Reset();
		PrefsKeysMain.setLevelsLoaded(13);
		Assert.True(RaterController.shouldAskForRater(true, 1));
		// Saving the showing at 13 loads means the next level-based ask needs more than 60 further
		// loads.
		RaterController.saveRaterDisplayed(false);
		Assert.False(RaterController.shouldAskForRater(true, 3));

		PopupCallbackManager.ratemeYesClicked();

		Assert.StartsWith(RaterController.androidRatingUrl, Application.lastOpenedURL);
		// After yes, even far higher counts give no prompt in either place.
		PrefsKeysMain.setLevelsLoaded(1000);
		Assert.False(RaterController.shouldAskForRater(true, 3));
		PrefsKeysMultiplayer.setMultiplayerRoundsCompleted(1000);
		Assert.False(RaterController.shouldAskForRaterInMainMenu());
	}

	[Theory]
	[InlineData(false, 3, 100, 0, 0, false)] // no record
	[InlineData(true, 0, 100, 0, 0, false)]  // too few stars
	[InlineData(true, 1, 12, 0, 0, false)]   // first time: more than 12 loads
	[InlineData(true, 1, 13, 0, 0, true)]
	[InlineData(true, 1, 73, 1, 13, false)]  // next time: more than 60 after the last ask
	[InlineData(true, 1, 74, 1, 13, true)]
	[InlineData(true, 3, 900, 2, 13, false)] // asked twice already
	public void J07_AfterALevel(bool record, int stars, int loads, int asked, int askedAt, bool expected)
	{
		Engine.Reset();
		// Example: asked once at 13 loads, 73 is exactly 60 later and does not ask, while 74 does.
		PrefsKeysMain.setLevelsLoaded(loads);
		PrefsKeysMain.increaseRaterAskedCount(asked);
		PrefsKeysMain.setRaterWasAskedAtSceneCount(askedAt);
		Assert.Equal(expected, RaterController.shouldAskForRater(record, stars));
	}

	[Theory]
	[InlineData(5, 0, 0, 0, 0, true)]   // first time: 5 wins
	[InlineData(0, 20, 0, 0, 0, true)]  // or 20 rounds
	[InlineData(4, 19, 0, 0, 0, false)]
	[InlineData(16, 0, 1, 5, 0, false)] // next time: 12 more wins
	[InlineData(17, 0, 1, 5, 0, true)]
	[InlineData(0, 70, 1, 0, 30, true)] // or 40 more rounds
	[InlineData(0, 69, 1, 0, 30, false)]
	[InlineData(99, 99, 2, 0, 0, false)] // asked twice already
	public void J07_InTheMenuAfterMultiplayer(int won, int played, int asked, int lastWon, int lastPlayed, bool expected)
	{
		Engine.Reset();
		// Example: after one ask at 5 wins, 16 wins is only 11 more and fails, while 17 asks.
		// Rounds work the same way from 30, needing 70.
		PrefsKeysMultiplayer.setMultiplayerRoundsWon(won);
		PrefsKeysMultiplayer.setMultiplayerRoundsCompleted(played);
		PrefsKeysMain.increaseRaterAskedCount(asked);
		PrefsKeysMain.setRaterAskedLastMultiRoundsWon(lastWon);
		PrefsKeysMain.setRaterAskedLastMultiRoundsPlayed(lastPlayed);
		Assert.Equal(expected, RaterController.shouldAskForRaterInMainMenu());
	}

	[Fact]
	public void J07_MenuPromptNeedsMultiplayerAndCountsFromItsLastShowing()
	{
		Engine.Reset();
		PrefsKeysMultiplayer.setMultiplayerRoundsCompleted(30);
		// The menu prompt needs multiplayer enabled. The static flag is restored in finally so
		// later tests see it on.
		ConfigData.MULTIPLAYER_ENABLED = false;
		try
		{
			Assert.False(RaterController.shouldAskForRaterInMainMenu());
		}
		finally
		{
			ConfigData.MULTIPLAYER_ENABLED = true;
		}
		Assert.True(RaterController.shouldAskForRaterInMainMenu());
		// Showing the prompt in the menu stores the current 30 rounds. 69 is then not yet 40 more,
		// but 70 is.
		RaterController.saveRaterDisplayed(true);

		PrefsKeysMultiplayer.setMultiplayerRoundsCompleted(69);
		Assert.False(RaterController.shouldAskForRaterInMainMenu());
		PrefsKeysMultiplayer.setMultiplayerRoundsCompleted(70);
		Assert.True(RaterController.shouldAskForRaterInMainMenu());
	}
}
