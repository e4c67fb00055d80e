/*
 * Drives the HUD label controller of a started level scene with the simulated engine clock and
 * checks what the GUI labels show. Each test calls start, which resets the engine, so no label or
 * queue state carries over from an earlier test. Engine.Run advances time in 0.1 s steps, which
 * lets fades, counters and the big-label queue be checked at set moments.
 */
using UnityEngine;
using Xunit;

public class J18_HudLabels
{
	/// <summary>
	/// Resets the engine before building a started level scene, then returns both the controller
	/// that sets labels and the GUI element whose labels the tests read.
	/// </summary>
	static GUIElement start(out LabelController lc)
	{
		Engine.Reset();
		LevelScene s = new LevelScene().started();
		lc = s.el.labelController;
		return s.labels;
	}

	[Fact]
	public void J18_LabelsShowFadeAndCountersUpdate()
	{
		LabelController lc;
		GUIElement e = start(out lc);
		lc.updateSmallLabel("+50", Color.red);
		lc.updateMediumLabel("Ladder");
		Assert.Equal("+50", e.smallLabel.text);
		Assert.Equal(Color.red, e.smallLabel.color);
		// At 0.6 s the medium label is still fully shown; the small one is checked at 1.6 s, by
		// which time it has faded to zero.
		Engine.Run(0.6f, 0.1f);
		Assert.Equal(1f, e.mediumLabel.alpha, 2);
		Engine.Run(1f, 0.1f);
		Assert.Equal(0f, e.smallLabel.alpha, 2);
		Assert.Equal(1f, e.mediumLabel.alpha, 2);
		// By 2.6 s the medium label has faded as well, so it stays on screen longer than the small
		// one.
		Engine.Run(1f, 0.1f);
		Assert.Equal(0f, e.mediumLabel.alpha, 2);

		lc.updatePoints(120);
		lc.updateTimer("00:09", Color.red);
		lc.updateGold(300, 50);
		lc.updateGems(7, 0);
		// After 1.1 s the gold gain label keeps its +50 text but has faded to alpha 0 and come to
		// rest at local y 60. A gain of 0 gems leaves the gems added-label empty.
		Engine.Run(1.1f, 0.1f);
		Assert.Equal(Localization.Get("points") + 120, e.PointsLabel.text);
		Assert.Equal("00:09", e.TimerLabel.text);
		Assert.Equal(Color.red, e.TimerLabel.color);
		Assert.Equal("300", e.ResourcesGoldLabel.text);
		Assert.Equal("+50", e.ResourcesGoldAddedLabel.text);
		Assert.Equal(0f, e.ResourcesGoldAddedLabel.alpha, 2);
		Assert.Equal(60f, e.ResourcesGoldAddedLabel.transform.localPosition.y, 2);
		Assert.Equal("7", e.ResourcesGemsLabel.text);
		Assert.True(string.IsNullOrEmpty(e.ResourcesGemsAddedLabel.text));
	}

	// Gold and gems changed through GameplayResources reach the HUD; a gain plays its "+N".
	[Fact]
	public void J18_ResourceChangesReachTheHud()
	{
		LabelController lc;
		GUIElement e = start(out lc);
		GameplayResources.Instance.addGold(25, PrefsKeysMain.ResourcesSource.TimeChallege);
		GameplayResources.Instance.addGems(4, PrefsKeysMain.ResourcesSource.TimeChallege);
		Assert.Equal("25", e.ResourcesGoldLabel.text);
		Assert.Equal("+25", e.ResourcesGoldAddedLabel.text);
		Assert.Equal("4", e.ResourcesGemsLabel.text);
		Assert.Equal("+4", e.ResourcesGemsAddedLabel.text);
	}

	// A higher priority (lower number) replaces the big label shown; a lower one waits its turn.
	[Fact]
	public void J18_BigLabelsQueueByPriority()
	{
		LabelController lc;
		GUIElement e = start(out lc);
		lc.updateBigLabel("low", Color.white, 50);
		lc.updateBigLabel("high", Color.white, 10);
		lc.updateBigLabel("later", Color.white, 60);
		Assert.Equal("high", e.bigLabel.text);
		// At 8 s high is still shown. The label checked at 9 s is later, not low, so low, which
		// was on screen when high arrived, was replaced rather than queued.
		Engine.Run(8f, 0.1f);
		Assert.Equal("high", e.bigLabel.text);
		Engine.Run(1f, 0.1f);
		Assert.Equal("later", e.bigLabel.text);
	}

	// Once a big label has faded, the countdown's scale tween must not fade the counter out.
	[Fact]
	public void J18_CounterAfterBigLabelStaysShown()
	{
		LabelController lc;
		GUIElement e = start(out lc);
		lc.updateBigLabel("Combo!");
		// Waiting 5 s lets the Combo! label run its whole fade before the counter takes the big
		// label. The counter must still be at full alpha 4.5 s later.
		Engine.Run(5f, 0.1f);
		lc.showCounter("3");
		Engine.Run(4.5f, 0.1f);
		Assert.Equal("3", e.bigLabel.text);
		Assert.Equal(1f, e.bigLabel.alpha, 2);
	}
}
