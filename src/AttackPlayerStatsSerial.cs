/*
 * Holds one attack's tuning values as a serializable record. The public fields can be written
 * directly, with no checks. The capitalized properties clamp each write into the bounds kept in
 * CharacterClampedData, so only values set through them are sure to be in range.
 */
using UnityEngine;

[System.Serializable]
public class AttackPlayerStatsSerial
{
	public AttackStats.AttackType type;
	
	public float range;
	
	public float timeBetweenAttacks;
	
	public float force;
	
	public float attackSphereRadius;
	
	public bool playAttackSound;
	
	public float attackSoundDelay;

	[SerializeField] public AnimationSoundSerialized soundOnAttack;
	
	public AnimationSoundSerialized soundOnHiOtherPlayers;
	
	public float soundProbability = 0.1f; // 10% probability when attacking someone
	
	public float Range
	{
		get
		{
			return range;
		}
		set
		{
			// Example: setting 5 stores 2 (maxRange), and setting 0 stores 0.1 (minRange).
			range = Mathf.Clamp(value, CharacterClampedData.minRange, CharacterClampedData.maxRange);
		}
	}
	
	public float TimeBetweenAttacks
	{
		get
		{
			return timeBetweenAttacks;
		}
		set
		{
			timeBetweenAttacks = Mathf.Clamp(value, CharacterClampedData.minTimeBetweenAttacks, CharacterClampedData.maxTimeBetweenAttacks);
		}
	}
	
	public float Force
	{
		get
		{
			return force;
		}
		set
		{
			force = Mathf.Clamp(value, CharacterClampedData.minForce, CharacterClampedData.maxForce);
		}
	}
	
	public float AttackSphereRadius
	{
		get
		{
			return attackSphereRadius;
		}
		set
		{
			attackSphereRadius = Mathf.Clamp(value, CharacterClampedData.minAttackRadius, CharacterClampedData.maxAttackRadius);
		}
	}
	
	/// <summary>
	/// Unlike the numeric properties, this one has no range to keep, so it stores the value as
	/// given.
	/// </summary>
	public bool PlayAttackSound
	{
		get
		{
			return playAttackSound;
		}
		set
		{
			playAttackSound = value;
		}
	}
}
