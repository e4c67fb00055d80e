/*
 * Tests the level-select screen with two cases. In the first, a hand-built level button gets prefs
 * for one house level and the engine steps one frame. The button is then checked for its stars,
 * its idle animation, its button and icon sprites and the outline colour of its number. In the
 * second, the info panel is checked for its stars, its score line and the level it keeps.
 * Engine.Reset opens each test, so prefs and objects from an earlier case don't carry over.
 */
using UnityEngine;
using Xunit;

public class J25_LevelChoice
{
	/// <summary>
	/// The button starts with all three stars off, its animation off and the unlocked icon sprite,
	/// so every asserted value has to come from the button's own code during the frame step.
	/// </summary>
	static ChooseLevelData levelButton(LevelParams level)
	{
		ChooseLevelData button = MenusScene.Add<ChooseLevelData>("House1");
		for (int i = 1; i <= 3; i++)
		{
			MenusScene.Child<UISprite>(button.stars, "Star" + i).enabled = false;
		}
		button.buttonSprite.gameObject.AddComponent<UIButton>();
		button.levelIcon.spriteName = "house1";
		button._animation.enabled = false;
		button.level = level;
		return button;
	}

	[Theory]
	[InlineData(true, true, 2)]
	[InlineData(true, false, 0)]
	[InlineData(false, false, 0)]
	public void J25_LevelButtonLooksAsItsPrefs(bool unlocked, bool played, int stars)
	{
		Engine.Reset();
		LevelParams level = new LevelParams(PrefsKeys.LevelType.House, 1);
		PrefsKeys.initializeLevel(level, unlocked);
		PrefsKeys.setLevelKeyBool(level, PrefsKeys.LevelKey.Played, played);
		PrefsKeys.setLevelKeyInt(level, PrefsKeys.LevelKey.Stars, stars);
		ChooseLevelData button = levelButton(level);

		Engine.Step(0.02f);

		// With stars = 2, children 0 and 1 are enabled and child 2 is off; with stars = 0 none
		// are.
		for (int i = 0; i < 3; i++)
		{
			Assert.Equal(i < stars, button.stars.GetChild(i).GetComponent<UISprite>().enabled);
		}
		// The animation runs only for an unlocked level that hasn't been played yet, so the first
		// data row (unlocked and played) expects it off.
		Assert.Equal(unlocked && !played, button._animation.enabled);
		Assert.Equal(unlocked ? "cat_sim_levels_circle_glow_half_blue" : null, button.buttonSprite.spriteName);
		Assert.Equal(unlocked ? "house1" : "house1_g", button.levelIcon.spriteName);
		Assert.Equal(unlocked ? Color.black : new Color(0.203f, 0.203f, 0.203f), button.houseNumber.effectColor);
	}

	[Fact]
	public void J25_LevelInfoShowsStarsAndRecord()
	{
		Engine.Reset();
		ChooseLevelInfo info = MenusScene.Add<ChooseLevelInfo>("Info");
		info.stars = new UISprite[3];
		for (int i = 0; i < 3; i++)
		{
			info.stars[i] = MenusScene.Child<UISprite>(info.transform, "Star" + i);
		}
		LevelParams level = new LevelParams(PrefsKeys.LevelType.House, 2);

		// One star and a score of 1500 turn on only the first of the three sprites.
		info.setLevelData(1, 1500, level);

		Assert.Equal(new bool[] { true, false, false }, System.Array.ConvertAll(info.stars, s => s.enabled));
		Assert.Equal("your score: 1500", info.record.text);
		Assert.Same(level, info.level);
	}
}
