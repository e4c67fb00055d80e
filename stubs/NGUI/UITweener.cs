// Stands in for NGUI's UITweener: a tween over unscaled time that sets its value each frame and tells eventReceiver when done.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public float delay;
	public GameObject eventReceiver;
	public string callWhenFinished;
	float factor;
	float direction = 1f;
	float wait;
	bool started;

	protected abstract void Sample(float f);

	public void ResetToBeginning()
	{
		started = false;
		factor = direction < 0f ? 1f : 0f;
		Sample(factor);
	}

	public void PlayForward()
	{
		direction = 1f;
		enabled = true;
	}

	public void PlayReverse()
	{
		direction = -1f;
		enabled = true;
	}

	void Update()
	{
		float dt = Time.unscaledDeltaTime;
		if (!started)
		{
			started = true;
			wait = delay;
		}
		if (wait > 0f)
		{
			wait -= dt;
			if (wait > 0f) return;
		}
		factor = duration > 0f ? factor + direction * dt / duration : (direction > 0f ? 1f : 0f);
		// The tween stops at either bound as NGUI's Once style does; NGUI's Loop and PingPong
		// styles, which restart the tween, do not exist here.
		if (factor >= 1f || factor <= 0f)
		{
			factor = Mathf.Clamp01(factor);
			Sample(factor);
			enabled = false;
			if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
				eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			Sample(factor);
		}
	}
}
