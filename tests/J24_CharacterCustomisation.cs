/*
 * Tests the character customisation screen on a scene built by Scene: browsing characters, buying
 * characters and hats with gold or gems, and the shop that opens when money runs short while
 * online. It also covers the forced upgrade, where play leads, photo mode and the loading
 * coroutine. house0Played decides whether the first house counts as played, which changes where
 * play and the forced buy lead. Each test resets the engine and then steps 0.2 s so the screen is
 * set up before the calls under test.
 */
using UnityEngine;
using Xunit;

public class J24_CharacterCustomisation
{
	// The customisation scene: cat0 owned, cat1 sold for price (gold or gems), one hat sold for price gems,
	// the feedback overlay, and the level list with the first level and level 3.
	internal static CharacterCustomization Scene(int price, bool inGems)
	{
		// These flags are static, so each built scene starts with them cleared.
		GameState.MultiplayerMode = false;
		GameState.TutorialFromMultiplayer = false;
		MenusScene.Feedback();
		Levels.Instance.firstLevelParams = new LevelParams(PrefsKeys.LevelType.House, 0);
		// i takes only the values 0 and 3, so House0 and House3 are the levels listed.
		for (int i = 0; i < 4; i += 3)
		{
			LevelData level = new LevelData();
			level.levelParams = new LevelParams(PrefsKeys.LevelType.House, i);
			level.sceneName = "House" + i;
			Levels.Instance.levels.Add(level);
		}

		CharacterCustomization cc = MenusScene.Add<CharacterCustomization>("CharacterCustomization");
		MenusScene.Fill(cc.customizationGUI);
		MenusScene.Fill(cc.customizationGUI.rewardPopup);
		CharacterCustomizationGUI gui = cc.customizationGUI;
		// These panels start hidden, so a test can see them open.
		foreach (GameObject hidden in new GameObject[] { gui.inAppsPanel, gui.socialInfoPopup, gui.forceUpgradeAddMoneyPopup, gui.photoModeGUI, gui.fakeRadioButtons })
		{
			hidden.SetActive(false);
		}
		MenusScene.Fill(cc.characterZoom);
		MenusScene.Fill(cc.characterStats);
		for (int i = 0; i < 2; i++)
		{
			CharacterData data = new CharacterData();
			data.displayName = "cat" + i;
			// cat0 costs 0 and cat1 costs the given price, in gold or in gems as asked.
			data.gold = inGems ? 0 : price * i;
			data.gems = inGems ? price * i : 0;
			data.prefsParams = new StuffParams(PrefsKeys.StuffType.Character, i, true, i == 0, i == 0, i == 0);
			MainCharacters.Instance.characters.Add(data);
			CharacterCustomizationInitializer cat = MenusScene.Child<CharacterCustomizationInitializer>(cc.CharacterList, "Cat" + i);
			cat.characterNumber = i;
			MenusScene.Fill(cat.gameObject.AddComponent<CharacterStats>());
			Animation clips = cat.gameObject.AddComponent<Animation>();
			foreach (string clip in new string[] { "idle", "sit", "roar" })
			{
				AnimationClip c = new AnimationClip();
				c.length = 10;
				clips.AddClip(c, clip);
			}
			InteractionAnimationManager anim = cat.gameObject.AddComponent<InteractionAnimationManager>();
			anim.idleAnimation = "idle";
			anim.focusAnimations = new string[] { "sit", "roar" };
		}
		StuffData hat = new StuffData();
		hat.displayName = "hat";
		hat.gems = price;
		hat.CenterPoint = new Transform[] { new GameObject("HatCenter").transform };
		hat.prefsParams = new StuffParams(PrefsKeys.StuffType.Hat, 0, true, false, false, false);
		StuffSingleton.Instance.hats.Add(hat);
		MenusScene.Child<Transform>(cc.HatList, "Hat0");
		return cc;
	}

	// The first house, opened as the game opens it, and played or not.
	internal static void house0Played(bool played)
	{
		LevelParams house0 = new LevelParams(PrefsKeys.LevelType.House, 0);
		// The level is initialized the way the game opens it before its played flag is set.
		PrefsKeys.initializeLevel(house0, true);
		PrefsKeys.setLevelKeyBool(house0, PrefsKeys.LevelKey.Played, played);
	}

	[Fact]
	public void J24_BrowseBuyAndPlay()
	{
		Engine.Reset();
		PrefsKeysMain.setGold(150);
		CharacterCustomization cc = Scene(100, false);
		CharacterCustomizationGUI gui = cc.customizationGUI;
		Engine.Step(0.2f);
		Assert.Equal("cat0", gui.displayNameLabel.text);
		// cat0 is owned, so the play button shows for it.
		Assert.True(gui.playButton.activeSelf);

		cc.changeItemNext();
		Assert.Equal("cat1", gui.displayNameLabel.text);
		Assert.False(gui.playButton.activeSelf);
		Assert.True(gui.price.activeSelf);
		Assert.Equal("100", gui.priceLabel.text);
		// Playing with an unbought cat loads no level and keeps character 0 selected.
		cc.play();
		Engine.Step(0.02f);
		Assert.NotEqual("House0", Application.loadedLevelName);
		Assert.Equal(0, PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Character, 0));

		// Buying cat1 for 100 takes 150 gold down to 50, unlocks the cat, and shows the play
		// button in place of the price.
		cc.buyCurrentItem();
		Assert.Equal(50, PrefsKeysMain.getGold());
		Assert.True(PrefsKeys.getStuffParams(PrefsKeys.StuffType.Character, 1).unlocked);
		Assert.True(gui.playButton.activeSelf);
		Assert.False(gui.price.activeSelf);

		Assert.Equal((10f - 1.5f) / 18.5f, cc.characterStats.speedBar.localScale.x, 3);
		// After 3.8 s the bought cat plays its roar focus animation, and after a further 3.6 s it
		// is back to idle.
		Engine.Run(3.8f, 0.1f);
		Assert.True(cc.CharacterList.GetChild(1).animation.IsPlaying("roar"));
		Engine.Run(3.6f, 0.1f);
		Assert.True(cc.CharacterList.GetChild(1).animation.IsPlaying("idle"));

		cc.play();
		Engine.Step(0.02f);
		Assert.Equal(1, PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Character, 0));
		Assert.Equal("House0", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(false, false, 150, true)]
	[InlineData(false, true, 150, true)]
	[InlineData(true, true, 150, true)]
	[InlineData(false, false, 50, false)]
	[InlineData(true, true, 50, false)]
	public void J24_BuyingSpendsOrOpensShop(bool hat, bool inGems, int have, bool bought)
	{
		Engine.Reset();
		PrefsKeysMain.setGold(have);
		// Gold and gems both start at have, so the asserts can check that only the chosen currency
		// moved.
		PrefsKeysMain.setGems(have);
		CharacterCustomization cc = Scene(100, inGems);
		Engine.Step(0.2f);
		if (hat)
		{
			// On the hat list, changeItemNext lands on hat 0, which is then the item bought;
			// otherwise it moves to cat1.
			cc.radioButtonChooseHat();
		}
		cc.changeItemNext();

		cc.buyCurrentItem();
		// With 150, an item costing 100 is bought and 50 is left. With 50 nothing is spent and the
		// in-app shop opens instead. A bought hat ends up under cat0's hat grip.
		Engine.Run(2.5f, 0.1f);

		Assert.Equal(bought ? have - 100 : have, inGems ? PrefsKeysMain.getGems() : PrefsKeysMain.getGold());
		Assert.Equal(have, inGems ? PrefsKeysMain.getGold() : PrefsKeysMain.getGems());
		Assert.Equal(bought, PrefsKeys.getStuffParams(hat ? PrefsKeys.StuffType.Hat : PrefsKeys.StuffType.Character, hat ? 0 : 1).unlocked);
		Assert.Equal(!bought, cc.customizationGUI.inAppsPanel.activeSelf);
		if (hat && bought)
		{
			Assert.Same(cc.CharacterList.GetChild(0).GetComponent<CharacterStats>().hatGrip, GameObject.Find("Hat0").transform.parent);
		}
	}

	[Fact]
	public void J24_ShopStaysShutOffline()
	{
		Engine.Reset();
		CharacterCustomization cc = Scene(100, false);
		Engine.Step(0.2f);
		// Offline, a purchase with no gold neither spends anything nor opens the shop.
		Application.internetReachability = NetworkReachability.NotReachable;
		cc.changeItemNext();

		cc.buyCurrentItem();
		Engine.Run(2.5f, 0.1f);

		Assert.False(cc.customizationGUI.inAppsPanel.activeSelf);
		Assert.Equal(0, PrefsKeysMain.getGold());
	}

	[Theory]
	[InlineData(false, "House0")]
	[InlineData(true, "House3")]
	public void J24_ForcedUpgradeGivesGoldBuysAndPlays(bool played, string scene)
	{
		Engine.Reset();
		// A forced upgrade to character 1 starts the screen on cat1. The back button is hidden,
		// the fake radio buttons are shown, the buy button pulses and +100 gold is offered.
		PrefsKeys.setForceingCharacterUpgrade(true);
		PrefsKeys.setCharacterForceToBuyIndex(1);
		PrefsKeys.setLevelSelected(new LevelParams(PrefsKeys.LevelType.House, 3));
		house0Played(played);
		CharacterCustomization cc = Scene(100, false);
		CharacterCustomizationGUI gui = cc.customizationGUI;
		Engine.Step(0.2f);
		Assert.Equal("cat1", gui.displayNameLabel.text);
		Assert.False(gui.backButton.activeSelf);
		Assert.True(gui.fakeRadioButtons.activeSelf);
		Assert.True(gui.buyButtonPulse.enabled);
		Assert.Equal("+100", gui.forceUpgradeAddMoneyLabel.text);

		cc.addMoneyForFirstForceBuy();
		// Called twice, the gift is added only once: gold is 100, not 200, and the offer popup
		// closes.
		cc.addMoneyForFirstForceBuy();
		Assert.Equal(100, PrefsKeysMain.getGold());
		Assert.Equal("100", gui.goldLabel.text);
		Assert.False(gui.forceUpgradeAddMoneyPopup.activeSelf);

		// Buying spends the 100 and loads a level: House0 if the first house is unplayed,
		// otherwise the selected House3. The forced-upgrade flag is cleared only when it was
		// played.
		cc.buyCurrentItem();
		Engine.Step(0.02f);
		Assert.Equal(0, PrefsKeysMain.getGold());
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Equal(played, !PrefsKeys.getForceingCharacterUpgrade(0));
	}

	[Theory]
	[InlineData(true, false, "ChooseLevel")]
	[InlineData(true, true, "MultiplayerSelection")]
	public void J24_PlayGoesToTheModesScene(bool played, bool multiplayer, string scene)
	{
		Engine.Reset();
		house0Played(played);
		CharacterCustomization cc = Scene(100, false);
		Engine.Step(0.2f);
		// Set after the screen has started, so only play reads it. With House0 played, play goes
		// to level choice or to multiplayer selection.
		GameState.MultiplayerMode = multiplayer;

		cc.play();
		Engine.Step(0.02f);

		Assert.Equal(scene, Application.loadedLevelName);
		GameState.MultiplayerMode = false;
	}

	[Fact]
	public void J24_PhotoModeAndFailedShare()
	{
		Engine.Reset();
		CharacterCustomization cc = Scene(100, false);
		CharacterCustomizationGUI gui = cc.customizationGUI;
		Engine.Step(0.2f);

		cc.photoTouched();
		Assert.False(gui.mainGUI.activeSelf);
		Assert.True(gui.photoModeGUI.activeSelf);
		// Offline, the share fails: an info popup says authorization failed and the share button
		// is hidden. Closing the popup brings the main GUI back from photo mode.
		Application.internetReachability = NetworkReachability.NotReachable;
		cc.facebookShare();
		Assert.True(gui.socialInfoPopup.activeSelf);
		Assert.Equal("authorization failed", gui.socialInfoLabel.text);
		Assert.False(gui.facebookShareButton.activeSelf);

		cc.closeSocialPopup();
		Assert.False(gui.socialInfoPopup.activeSelf);
		Assert.True(gui.mainGUI.activeSelf);
	}

	[Fact]
	public void J24_ShowLoadingOpensShopWhenOnline()
	{
		Engine.Reset();
		CharacterCustomization cc = Scene(100, false);
		Engine.Step(0.2f);

		// The coroutine is started by name with a 0.5 s argument. Online, the in-app panel is open
		// within 2 s.
		cc.StartCoroutine("showLoading", 0.5f);
		Engine.Run(2f, 0.1f);

		Assert.True(cc.customizationGUI.inAppsPanel.activeSelf);
	}
}
