/*
 * Shared bounds that the stat properties' setters pass to Mathf.Clamp. The fields are static and
 * not readonly, so changing one at run time moves the bounds for every later write through those
 * setters. Values already stored are not clamped again.
 */
using UnityEngine;

public static class CharacterClampedData
{
	// shop clamping
	public static int minGold = 0;
	
	public static int maxGold = 990000;
	
	public static int minGems = 0;
	
	public static int maxGems = 10000;
	
	
	// dog clamping
	
	public static float minMass = 1f;
	
	public static float maxMass = 1000f;
	
	public static float minRunSpeed = 1.5f;
	
	public static float maxRunSpeed = 20f;
	
	public static float minAcceleration = 2f;
	
	public static float maxAcceleration = 999999f;
	
	public static float minRotateSpeed = 2f;
	
	public static float maxRotateSpeed = 12f;
	
	public static float minJumpSpeed = 3f;
	
	public static float maxJumpSpeed = 10f;
	
	public static float minRange = 0.1f;
	
	public static float maxRange = 2f;
	
	/// <summary>
	/// Attack bounds used by AttackPlayerStatsSerial; each minimum should not exceed its maximum.
	/// </summary>
	public static float minTimeBetweenAttacks = 0.3f;
	
	public static float maxTimeBetweenAttacks = 2f;	
	
	public static float minForce = 50f;
	
	public static float maxForce = 5000f;	
	
	public static float minAttackRadius = 0.03f;
	
	public static float maxAttackRadius = 0.5f;
}
