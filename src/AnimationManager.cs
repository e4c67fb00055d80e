using UnityEngine;

/// <summary>
/// Plays the character's clips on its Animation: walk and run at a speed that follows the
/// movement, jumps, idles, climbing and attacks. The clip names are the character's.
/// </summary>
public class AnimationManager : MonoBehaviour
{
	public Animation anim;
	public string walkAnimation;
	public string runAnimation;
	public string jumpAnimation;
	public string jumpEndAnimation;
	public string jumpFlyingAnimation;
	public string idleAnimation;
	public string simpleIdleAnimation;
	public string idleChangeAnimation;
	public string idle2Animation;
	public string[] randomIdleAnimations = new string[0];
	public string climbStartAnimation;
	public string climbAnimation;
	public string climbEndAnimation;
	public string[] attackAnimations = new string[0];

	/// <summary>
	/// Walk and run clips play this much faster or slower for the character's size.
	/// </summary>
	protected float scaleSpeed = 1f;

	private Animation getAnimation()
	{
		if (anim == null)
		{
			anim = GetComponent<Animation>();
		}
		return anim;
	}

	/// <summary>
	/// The base methods call only these private helpers, never each other, so that an override
	/// (NetworkAnimationManager's, which sends each call on) runs once per call.
	/// </summary>
	private bool hasClip(string animName)
	{
		return !string.IsNullOrEmpty(animName) && getAnimation() != null && getAnimation()[animName] != null;
	}

	private void play(string animName, float speed)
	{
		if (hasClip(animName))
		{
			getAnimation()[animName].speed = speed;
			getAnimation().CrossFade(animName);
		}
	}

	public virtual void InitializeScale(float scale)
	{
		transform.localScale = Vector3.one * scale;
		scaleSpeed = 1f / scale;
	}

	/// <summary>
	/// A smaller character takes quicker steps.
	/// </summary>
	public virtual void adjustAnimationsForScale(float scale)
	{
		scaleSpeed = 1f / scale;
	}

	public virtual void playWalkAnimation(float speed, float maxSpeed)
	{
		play(walkAnimation, scaleSpeed * speed / maxSpeed);
	}

	public virtual void playRunAnimation(float speed, float maxSpeed)
	{
		play(runAnimation, scaleSpeed * speed / maxSpeed);
	}

	public virtual void playJumpAnimation()
	{
		play(jumpAnimation, 1f);
	}

	public virtual void playJumpEndAnimation()
	{
		play(jumpEndAnimation, 1f);
	}

	public virtual void playJumpFlyingAnimation()
	{
		play(jumpFlyingAnimation, 1f);
	}

	public virtual void playSimpleIdleAnimation()
	{
		play(simpleIdleAnimation, 1f);
	}

	public virtual void playIdleAnimation()
	{
		play(idleAnimation, 1f);
	}

	public virtual void playIdleChange()
	{
		play(idleChangeAnimation, 1f);
	}

	public virtual void playIdle2()
	{
		play(idle2Animation, 1f);
	}

	public virtual void playRandomIdle()
	{
		if (randomIdleAnimations.Length > 0)
		{
			play(randomIdleAnimations[Random.Range(0, randomIdleAnimations.Length)], 1f);
		}
	}

	public virtual void endRandomIdle()
	{
		play(idleAnimation, 1f);
	}

	public virtual bool isAnimationKeyOk(string animationName)
	{
		return hasClip(animationName);
	}

	/// <summary>
	/// Answers how long the clip takes, or defaultTime where the character has none.
	/// </summary>
	public virtual float playClimbStartAnimation(float defaultTime)
	{
		return playTimed(climbStartAnimation, defaultTime);
	}

	public virtual void playClimbAnimation(float speed, bool crossFade)
	{
		if (!hasClip(climbAnimation))
		{
			return;
		}
		getAnimation()[climbAnimation].speed = speed;
		if (crossFade)
		{
			getAnimation().CrossFade(climbAnimation);
		}
		else
		{
			getAnimation().Play(climbAnimation);
		}
	}

	public virtual float playClimbEndAnimation(float defaultTime)
	{
		return playTimed(climbEndAnimation, defaultTime);
	}

	private float playTimed(string animName, float defaultTime)
	{
		if (!hasClip(animName))
		{
			return defaultTime;
		}
		play(animName, 1f);
		return getAnimation()[animName].length;
	}

	public virtual void playAttackAnimation()
	{
		if (attackAnimations.Length > 0)
		{
			play(attackAnimations[Random.Range(0, attackAnimations.Length)], 1f);
		}
	}

	public virtual void playAttackAnimation(int index)
	{
		play(attackAnimations[index], 1f);
	}

	public virtual void actualPlayAttackAnimation(string animName)
	{
		play(animName, 1f);
	}

	public virtual void endAttackAnimation()
	{
		play(idleAnimation, 1f);
	}
}
