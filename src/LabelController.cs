/*
 * Drives the level HUD text: three message labels (small, medium, big) that pop in, hold and fade
 * out, plus the points, timer, gold and gem readouts. Each message appears through an alpha tween
 * from 0 to 1 and a scale tween from 0.5 to 1. When the scale tween ends, it calls the matching
 * fade-out method by name, which fades alpha back to 0 after a hold delay set per size. Big
 * messages also pass through a priority queue in bigLabelPriority, and bigLabelVisible plus two
 * coroutines started by name decide when the next queued message appears.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Controls labels: messages, points, timer, gold and gems in the game level.
/// </summary>
public class LabelController : MonoBehaviour 
{
	public GUIElement elements;
	/// <summary>
	/// Durations are in seconds; the delay is how long the label holds at full alpha before its
	/// fade-out starts.
	/// </summary>
	private const float SMALL_LABEL_ALPHA_DURATION = 0.5f;
	private const float SMALL_LABEL_SCALE_DURATION = 0.5f;
	private const float SMALL_LABEL_DELAY_DURATION = 0f;
	
	private const float MEDIUM_LABEL_ALPHA_DURATION = 0.5f;
	private const float MEDIUM_LABEL_SCALE_DURATION = 0.5f;
	private const float MEDIUM_LABEL_DELAY_DURATION = 1.5f;
	
	private const float BIG_LABEL_ALPHA_DURATION = 0.5f;
	private const float BIG_LABEL_SCALE_DURATION = 0.5f;
	private const float BIG_LABEL_DELAY_DURATION = 3f;
	
	private const float COUNTER_ALPHA_DURATION = 0.75f;
	private const float COUNTER_SCALE_DURATION = 0.5f;
	
	/// <summary>
	/// Pending big messages sorted ascending by Priority, so a lower number comes first; element 0
	/// is the message on screen or the next one to show.
	/// </summary>
	private List<LabelsPriority> bigLabelPriority;
	
	/// <summary>
	/// True from the moment a big message starts until the wait after its fade-out ends; while it
	/// is true, a new big message is compared against the queue instead of being shown at once.
	/// </summary>
	private bool bigLabelVisible;
	
	
	void Start ()
	{
		bigLabelPriority = new List<LabelsPriority>();
		bigLabelVisible = false;
	}
	
	/// <summary>
	/// Updates the small label.
	/// </summary>
	/// <param name='text'>
	/// Text.
	/// </param>
	public void updateSmallLabel(string text)
	{
		updateSmallLabel(text, Color.white);
	}
	
	
	public void updateSmallLabel(string text, Color color)
	{
		// Change label's color.
		elements.smallLabel.color = color;
		
		// Change label's text.
		elements.smallLabel.text = text;
		
		// Play alpha.
		elements.smallLabelAlpha.ResetToBeginning();
		elements.smallLabelAlpha.from = 0.0f;
		elements.smallLabelAlpha.to = 1.0f;
		elements.smallLabelAlpha.duration = SMALL_LABEL_ALPHA_DURATION;
		elements.smallLabelAlpha.PlayForward();
		
		// Play scale.
		elements.smallLabelScale.ResetToBeginning();
		elements.smallLabelScale.from = Vector3.one * 0.5f;
		elements.smallLabelScale.to = Vector3.one;
		elements.smallLabelScale.duration = SMALL_LABEL_SCALE_DURATION;
		// The scale tween calls fadeSmallLabelOut on this object by name when it finishes, so the
		// fade-out starts after the 0.5 s pop-in and, with a hold of 0, takes another 0.5 s.
		elements.smallLabelScale.eventReceiver = gameObject;
		elements.smallLabelScale.callWhenFinished = "fadeSmallLabelOut";
		elements.smallLabelScale.PlayForward();
	}
	
	
	public void fadeSmallLabelOut()
	{
		// Play alpha.
		elements.smallLabelAlpha.ResetToBeginning();
		elements.smallLabelAlpha.from = 1.0f;
		elements.smallLabelAlpha.to = 0.0f;
		elements.smallLabelAlpha.duration = SMALL_LABEL_ALPHA_DURATION;
		elements.smallLabelAlpha.delay = SMALL_LABEL_DELAY_DURATION;
		
		// Remove callback data.
		elements.smallLabelScale.eventReceiver = null;
		elements.smallLabelScale.callWhenFinished = string.Empty;
		
		// Play alpha label.
		elements.smallLabelAlpha.PlayForward();
		
		// Turn alpha back to active.
		elements.smallLabel.alpha = 1.0f;
	}
	
	
	/// <summary>
	/// Updates the medium label.
	/// </summary>
	/// <param name='text'>
	/// Text.
	/// </param>
	public void updateMediumLabel(string text)
	{
		updateMediumLabel(text, Color.white);
	}
	
	
	public void updateMediumLabel(string text, Color color)
	{
		// Change label's color.
		elements.mediumLabel.color = color;
		
		// Change label's text.
		elements.mediumLabel.text = text;
		
		// Play alpha.
		elements.mediumLabelAlpha.ResetToBeginning();
		elements.mediumLabelAlpha.from = 0.0f;
		elements.mediumLabelAlpha.to = 1.0f;
		elements.mediumLabelAlpha.duration = MEDIUM_LABEL_ALPHA_DURATION;
		elements.mediumLabelAlpha.PlayForward();
		
		// Play scale.
		elements.mediumLabelScale.ResetToBeginning();
		elements.mediumLabelScale.from = Vector3.one * 0.5f;
		elements.mediumLabelScale.to = Vector3.one;
		elements.mediumLabelScale.duration = MEDIUM_LABEL_SCALE_DURATION;
		elements.mediumLabelScale.eventReceiver = gameObject;
		elements.mediumLabelScale.callWhenFinished = "fadeMediumLabelOut";
		elements.mediumLabelScale.PlayForward();
	}
	
	
	public void fadeMediumLabelOut()
	{
		// Play alpha.
		elements.mediumLabelAlpha.ResetToBeginning();
		elements.mediumLabelAlpha.from = 1.0f;
		elements.mediumLabelAlpha.to = 0.0f;
		elements.mediumLabelAlpha.duration = MEDIUM_LABEL_ALPHA_DURATION;
		// With a 1.5 s delay, a medium message stays fully visible for 1.5 s after its pop-in
		// before it fades.
		elements.mediumLabelAlpha.delay = MEDIUM_LABEL_DELAY_DURATION;
		
		// Remove callback data.
		elements.mediumLabelScale.eventReceiver = null;
		elements.mediumLabelScale.callWhenFinished = string.Empty;
		
		// Play alpha label.
		elements.mediumLabelAlpha.PlayForward();
		
		// Turn alpha back to active.
		elements.mediumLabel.alpha = 1.0f;
	}
	
	
	/// <summary>
	/// Updates the big label.
	/// </summary>
	/// <param name='text'>
	/// Text.
	/// </param>
	public void updateBigLabel(string text)
	{
		updateBigLabel(text, Color.white, 40);
	}
	
	
	public void updateBigLabel(string text, Color color, int priority = 40)
	{
		// big label visible
		if (bigLabelVisible && bigLabelPriority.Count > 0)
		{
			// new label is not higher priority than current one
			if (bigLabelPriority[0].Priority <= priority)
			{
				// add lower priority label to queue
				bigLabelPriority.Add(new LabelsPriority(priority, text, color));
				// Re-sorting ascending keeps the lowest number at index 0, and OrderBy is stable,
				// so equal priorities keep their arrival order. Example: with 40 showing, a new 50
				// lands here and waits, while a new 30 skips this branch and replaces the head.
				bigLabelPriority = bigLabelPriority.OrderBy(x => x.Priority).ToList();
				return;
			}
			
			// new label is higher priority than current one
			// replace current label
			bigLabelPriority[0] = new LabelsPriority(priority, text, color);
		}
		
		// no label in queue
		if (bigLabelPriority.Count == 0)
		{
			// add new label to queue
			bigLabelPriority.Add(new LabelsPriority(priority, text, color));
		}
		
		// animate first label in queue
		if (animateBigLabel(bigLabelPriority[0].Text, bigLabelPriority[0].Color))
		{
			// interrupt all animations of current label
			StopCoroutine("takeNextLabel");
			// The timers are cancelled only when a new text was actually animated, which keeps
			// alive the queue step that animateBigLabel starts when it skips a repeated text.
			StopCoroutine("changeBigLabelVisible");
		}
		
		bigLabelVisible = true;
	}
	
	
	public bool animateBigLabel(string text, Color color)
	{
		// multiple messages with same text ?
		if (elements.bigLabel.text == text)
		{
			// take next message from the queue
			if (bigLabelPriority.Count > 0)
			{
				StartCoroutine("takeNextLabel");
			}
			// A text equal to the one on screen is not replayed; the method returns false and, if
			// messages remain, schedules the next one after the usual wait instead.
			return false;
		}
		
		// Change label's color.
		elements.bigLabel.color = color;
		
		// Change label's text.
		elements.bigLabel.text = text;
		
		// Play alpha.
		elements.bigLabelAlpha.ResetToBeginning();
		elements.bigLabelAlpha.from = 0.0f;
		elements.bigLabelAlpha.to = 1.0f;
		elements.bigLabelAlpha.duration = BIG_LABEL_ALPHA_DURATION;
		elements.bigLabelAlpha.PlayForward();
		
		// Play scale.
		elements.bigLabelScale.ResetToBeginning();
		elements.bigLabelScale.from = Vector3.one * 0.5f;
		elements.bigLabelScale.to = Vector3.one;
		elements.bigLabelScale.duration = BIG_LABEL_SCALE_DURATION;
		elements.bigLabelScale.eventReceiver = gameObject;
		elements.bigLabelScale.callWhenFinished = "fadeBigLabelOut";
		elements.bigLabelScale.PlayForward();
		
		// Returning true tells updateBigLabel that a new animation started, so it can cancel the
		// old label's timers.
		return true;
	}
	
	
	public void fadeBigLabelOut()
	{
		// Play alpha.
		elements.bigLabelAlpha.ResetToBeginning();
		elements.bigLabelAlpha.from = 1.0f;
		elements.bigLabelAlpha.to = 0.0f;
		elements.bigLabelAlpha.duration = BIG_LABEL_ALPHA_DURATION;
		// Big messages hold for 3 s before their 0.5 s fade to 0.
		elements.bigLabelAlpha.delay = BIG_LABEL_DELAY_DURATION;
		
		// Remove callback data.
		elements.bigLabelScale.eventReceiver = null;
		elements.bigLabelScale.callWhenFinished = string.Empty;
		
		// Play alpha label.
		elements.bigLabelAlpha.PlayForward();
		
		// Turn alpha back to active.
		elements.bigLabel.alpha = 1.0f;
		
		if (bigLabelPriority.Count > 0)
		{
			// Both coroutines wait 0.5 + 0.5 + 3 = 4 s of real time from here, longer than the 3.5
			// s delayed fade-out, before showing the next queued message or clearing
			// bigLabelVisible.
			StartCoroutine("takeNextLabel");
		}
		StartCoroutine("changeBigLabelVisible");
	}
	
	
	private IEnumerator changeBigLabelVisible()
	{
		var startTime = Time.realtimeSinceStartup;
		// Real time is used, so the wait also ends while the time scale is 0.
		while (Time.realtimeSinceStartup < startTime + (BIG_LABEL_SCALE_DURATION + BIG_LABEL_ALPHA_DURATION + BIG_LABEL_DELAY_DURATION))
		{
			yield return null;
		}
		
		bigLabelVisible = false;
	}
	
	
	private IEnumerator takeNextLabel()
	{
		var startTime = Time.realtimeSinceStartup;
		while (Time.realtimeSinceStartup < startTime + (BIG_LABEL_SCALE_DURATION + BIG_LABEL_ALPHA_DURATION + BIG_LABEL_DELAY_DURATION))
		{
			yield return null;
		}
		
		// After the wait, the head is shown and then removed from the queue; an empty queue
		// instead marks the big label as free.
		if (bigLabelPriority.Count > 0)
		{
			animateBigLabel(bigLabelPriority[0].Text, bigLabelPriority[0].Color);
			bigLabelPriority.RemoveAt(0);
		}
		else
		{
			bigLabelVisible = false;
		}
	}
	
	
	public void showCounter(string counterValue)
	{
		bigLabelVisible = true;
		
		// remove tips and other animations
		if (bigLabelPriority.Count > 0)
		{
			// Drops every pending big message so that none of them appears after the countdown.
			bigLabelPriority.RemoveRange(0,bigLabelPriority.Count);
		}
		
		// Change label's color.
		elements.bigLabel.color = Color.white;
		
		// Change label's text.
		elements.bigLabel.text = counterValue;
		
		// Play alpha.
		elements.bigLabelAlpha.ResetToBeginning();
		elements.bigLabelAlpha.from = 0.0f;
		elements.bigLabelAlpha.to = 1.0f;
		// The delays are zeroed because fadeBigLabelOut leaves a 3 s delay on the alpha tween; the
		// counter appears at once and shrinks from 20x to normal size in 0.5 s.
		elements.bigLabelAlpha.delay = 0;
		elements.bigLabelAlpha.duration = COUNTER_ALPHA_DURATION;
		elements.bigLabelAlpha.PlayForward();
		
		// Play scale.
		elements.bigLabelScale.ResetToBeginning();
		elements.bigLabelScale.from = Vector3.one * 20.0f;
		elements.bigLabelScale.to = Vector3.one;
		elements.bigLabelScale.delay = 0;
		elements.bigLabelScale.duration = COUNTER_SCALE_DURATION;
		elements.bigLabelScale.PlayForward();
	}
	
	public void updatePoints(int total)
	{
		// The text is the localized "points" entry followed directly by total, with no separator
		// added here.
		elements.PointsLabel.text = Localization.Get("points") + total;
	}
	
	/// <summary>
	/// Updates the points.
	/// </summary>
	/// <param name='total'>
	/// Total.
	/// </param>
	/// <param name='added'>
	/// This parameter is not used anymore.
	/// </param>
	public void updatePoints(int total, int added)
	{
		elements.PointsLabel.text = Localization.Get("points") + total;
	}
	
	
	public void updateTimer(string formattedTime, Color color)
	{
        elements.TimerLabel.color = color;
		elements.TimerLabel.text = formattedTime;
	}
	
	public void updateGold(int total, int added)
	{
		elements.ResourcesGoldLabel.text = total.ToString();
		
		// Only a positive gain shows the floating "+N" label; 0 or a negative value just updates
		// the total.
		if(added > 0)
		{
			elements.ResourcesGoldAddedLabel.text = "+" + added;
			
			animateGoldAddedLabel();
		}
	}
	
	
	public void updateGems(int total, int added)
	{
		elements.ResourcesGemsLabel.text = total.ToString();
		
		if(added > 0)
		{
			elements.ResourcesGemsAddedLabel.text = "+" + added;
			
			animateGemAddedLabel();
		}
	}
	
	/// <summary>
	/// Sets both totals without any gain animation.
	/// </summary>
	public void setResources(int totalGold, int totalGems)
	{
		elements.ResourcesGoldLabel.text = totalGold.ToString();
		elements.ResourcesGemsLabel.text = totalGems.ToString();
	}
	
	private void animateGoldAddedLabel()
	{
		elements.ResourcesGoldAddedAlpha.ResetToBeginning();
		elements.ResourcesGoldAddedAlpha.from = 1.0f;
		elements.ResourcesGoldAddedAlpha.to = 0.0f;
		elements.ResourcesGoldAddedAlpha.duration = 1.0f;
		
		elements.ResourcesGoldAddedAlpha.PlayForward();
		
		elements.ResourcesGoldAddedPosition.ResetToBeginning();
		elements.ResourcesGoldAddedPosition.from = Vector3.zero;
		// The gain label rises 60 units from its start while it fades from 1 to 0, both over 1 s.
		elements.ResourcesGoldAddedPosition.to = new Vector3(0, 60, 0);
		elements.ResourcesGoldAddedPosition.duration = 1.0f;
		
		elements.ResourcesGoldAddedPosition.PlayForward();
	}
	
	
	private void animateGemAddedLabel()
	{
		elements.ResourcesGemsAddedAlpha.ResetToBeginning();
		elements.ResourcesGemsAddedAlpha.from = 1.0f;
		elements.ResourcesGemsAddedAlpha.to = 0.0f;
		elements.ResourcesGemsAddedAlpha.duration = 1.0f;
		
		elements.ResourcesGemsAddedAlpha.PlayForward();
		
		elements.ResourcesGemsAddedPosition.ResetToBeginning();
		elements.ResourcesGemsAddedPosition.from = Vector3.zero;
		elements.ResourcesGemsAddedPosition.to = new Vector3(0, 60, 0);
		elements.ResourcesGemsAddedPosition.duration = 1.0f;
		
		elements.ResourcesGemsAddedPosition.PlayForward();
	}
}
