/*
 * Exercises the level's popup controller: the info popup queue with its priorities, callbacks and
 * game pause, then the show and hide calls of the record, pause, tip, unlock-level, social and
 * upgrade popups. Both tests reset the engine and start a fresh level scene, and step time only
 * where a popup animates or times out.
 */
using UnityEngine;
using Xunit;

public class J19_Popups
{
	// Info popups queue by priority (lower first) behind the one shown, and show in turn as
	// each is closed; "yes" runs the popup's callback.
	[Fact]
	public void J19_InfoPopupsShowInTurnByPriority()
	{
		Engine.Reset();
		LevelScene s = new LevelScene().started();
		PopupController p = s.popups;
		// The first popup comes through the game flow and shows at once. B and A are then queued
		// with priorities 50 and 10, so A, the lower number, shows before B even though it was
		// added later.
		s.flow.showInfoPopup(PopupInfo.infoPopupCloseType.Ok, "first", PopupInfo.infoPopupPictureType.None, 60);
		p.setInfoData(PopupInfo.infoPopupCloseType.Ok, "B", PopupInfo.infoPopupPictureType.None, 50);
		p.setInfoData(PopupInfo.infoPopupCloseType.YesNo, "A", PopupInfo.infoPopupPictureType.RateOurGame, 10, false, PopupCallbackManager.ratemeYesClicked);
		Engine.Run(0.6f, 0.1f);
		Assert.Equal("first", p.infoPopup.textLabel.text);
		// While a popup is open, nothing more is taken from the queue and the game stays paused.
		Assert.False(p.showPopupInQueue());
		Assert.True(GameState.Instance.pausedGame);

		p.infoPopupNoPressed();
		Engine.Run(0.6f, 0.1f);
		Assert.Equal("A", p.infoPopup.textLabel.text);
		Assert.True(p.infoPopup.yesNoButtons.activeSelf);
		Assert.Equal("RateOurGame", p.infoPopup.pictureSprite.spriteName);
		p.infoPopupYesPressed();
		Assert.StartsWith("market://", Application.lastOpenedURL);
		Engine.Run(0.6f, 0.1f);
		Assert.Equal("B", p.infoPopup.textLabel.text);
		Assert.True(p.infoPopup.panel.isVisible);

		// Closing the last queued popup hides the panel and unpauses the game.
		p.infoPopupNoPressed();
		Assert.False(p.infoPopup.panel.isVisible);
		Assert.False(GameState.Instance.pausedGame);
	}

	[Fact]
	public void J19_OtherPopupsShowAndHide()
	{
		Engine.Reset();
		LevelScene s = new LevelScene().started();
		PopupController p = s.popups;
		p.showRecord(true, s.gui.replayer);
		Assert.True(p.recordPopup.panel.isVisible);
		p.showRecord(false, s.gui.replayer);
		Assert.False(p.recordPopup.panel.isVisible);

		p.showPause(true, true);
		Assert.True(p.pausePopup.panel.isVisible && p.pausePopup.everyplayButton.activeSelf);
		p.showPause(false, false);
		Assert.False(p.pausePopup.panel.isVisible);

		// The tip gets a 2 s lifetime, so after 2.1 s it has hidden itself.
		p.showTip(false, false, "tip", 2f);
		Assert.Equal("tip", p.tipPopup.tipLabel.text);
		Assert.True(p.tipPopup.panel.isVisible);
		Engine.Run(2.1f, 0.1f);
		Assert.False(p.tipPopup.panel.isVisible);

		// For this Garden and House pair, the test expects the popup to name Kitchen as the level
		// required and to show 10 gems.
		p.showUnlockLevelPopup(LevelScene.Garden, LevelScene.House, 2);
		Assert.True(p.unlockLevelPopup.panel.isVisible);
		Assert.Equal("Kitchen", p.unlockLevelPopup.levelRequiredLabel.text);
		Assert.Equal("10", p.unlockLevelPopup.gemsLabel.text);
		p.hideUnlockLevelPopup();
		Assert.False(p.unlockLevelPopup.panel.isVisible);

		// These arguments give a reward of 5 shown as gems: the text is +5 and the gem icon shows
		// instead of the gold one.
		p.showSocialPopup("shared", false, true, 5, false);
		Assert.True(p.isSocialPopupVisible() && p.socialPopup.panel.isVisible);
		Assert.Equal("+5", p.socialPopup.rewardLabel.text);
		Assert.True(p.socialPopup.gemIcon.activeSelf && !p.socialPopup.goldIcon.activeSelf);
		p.hideSocialPopup();
		Assert.False(p.isSocialPopupVisible() || p.socialPopup.panel.isVisible);

		// Opening the upgrade popup while the pause popup is open hides the pause popup.
		p.showPause(true, false);
		p.showUpgradeCharacterPopup();
		Assert.True(p.timeToUpgrade.panel.isVisible);
		Assert.False(p.pausePopup.panel.isVisible);
		p.hideCharacterPopup();
		Assert.False(p.timeToUpgrade.panel.isVisible);
	}
}
