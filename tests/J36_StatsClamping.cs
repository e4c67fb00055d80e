/*
 * Checks that character stat setters clamp values to bounds at the moment of assignment. Each
 * value is set through one member and read back through its paired member. A test changes a static
 * bound between two sets to show it is read at each set. Another test checks that each main
 * material change names a bundle from BundleConfig's primary or secondary lists.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class J36_StatsClamping
{
	/// <summary>
	/// Pairs each stat name with its setter and the member that reads it back; any name not listed
	/// falls through to the attack sphere radius, as "radius" does.
	/// </summary>
	static float setAndRead(string stat, float value)
	{
		WalkingStatsSerializable walk = new WalkingStatsSerializable();
		AttackPlayerStatsSerial attack = new AttackPlayerStatsSerial();
		switch (stat)
		{
			case "run": walk._RUN_SPEED = value; return walk.RUN_SPEED;
			case "acceleration": walk._ACCELERATION = value; return walk.ACCELERATION;
			case "jump": walk._JUMP_SPEED = value; return walk.JUMP_SPEED;
			case "rotate": walk._ROTATE_SPEED = value; return walk.ROTATE_SPEED;
			case "range": attack.Range = value; return attack.range;
			case "between": attack.TimeBetweenAttacks = value; return attack.timeBetweenAttacks;
			case "force": attack.Force = value; return attack.force;
			default: attack.AttackSphereRadius = value; return attack.attackSphereRadius;
		}
	}

	[Fact]
	public void J36_CharacterStatsSetFromConfigStayInBounds()
	{
		Engine.Reset();
		WalkingStatsSerializable walk = new WalkingStatsSerializable();
		walk._RUN_SPEED = 25f;
		walk._JUMP_SPEED = 1f;
		AttackPlayerStatsSerial attack = new AttackPlayerStatsSerial();
		attack.TimeBetweenAttacks = 0.1f;
		attack.Force = 600f;

		// 25 is lowered to 20, 1 is raised to 3 and 0.1 is raised to 0.3, while 600 lies inside
		// its bounds and is kept.
		Assert.Equal(20f, walk._RUN_SPEED);
		Assert.Equal(3f, walk._JUMP_SPEED);
		Assert.Equal(0.3f, attack.TimeBetweenAttacks);
		Assert.Equal(600f, attack.Force);
	}

	/// <summary>
	/// Each row gives a stat, an input and the expected result. In-range inputs such as run 7 or
	/// radius 0.2 come back unchanged. Out-of-range inputs come back at the nearer bound, for
	/// example acceleration 0 becomes 2 and 5000000 becomes 999999.
	/// </summary>
	[Theory]
	[InlineData("run", 1f, 1.5f)]
	[InlineData("run", 7f, 7f)]
	[InlineData("acceleration", 0f, 2f)]
	[InlineData("acceleration", 5000000f, 999999f)]
	[InlineData("jump", 11f, 10f)]
	[InlineData("rotate", 1f, 2f)]
	[InlineData("rotate", 13f, 12f)]
	[InlineData("range", 0f, 0.1f)]
	[InlineData("range", 3f, 2f)]
	[InlineData("between", 5f, 2f)]
	[InlineData("force", 10f, 50f)]
	[InlineData("force", 9999f, 5000f)]
	[InlineData("radius", 0.01f, 0.03f)]
	[InlineData("radius", 1f, 0.5f)]
	[InlineData("radius", 0.2f, 0.2f)]
	public void J36_EachSetterClampsToItsOwnBounds(string stat, float value, float expected)
	{
		Engine.Reset();
		Assert.Equal(expected, setAndRead(stat, value));
	}

	[Fact]
	public void J36_BoundsAreReadAtEachSetNotAfter()
	{
		Engine.Reset();
		WalkingStatsSerializable walk = new WalkingStatsSerializable();
		// The bound is static, so it is saved here and restored in finally; otherwise later tests
		// would clamp run speed at 15.
		float max = CharacterClampedData.maxRunSpeed;
		try
		{
			walk._RUN_SPEED = 18f;
			CharacterClampedData.maxRunSpeed = 15f;
			// Lowering the bound leaves the stored 18 alone; only the next assignment clamps it to
			// 15.
			Assert.Equal(18f, walk._RUN_SPEED);
			walk._RUN_SPEED = 18f;
			Assert.Equal(15f, walk._RUN_SPEED);
		}
		finally
		{
			CharacterClampedData.maxRunSpeed = max;
		}
	}

	[Fact]
	public void J36_MaterialListsNameOnlyDownloadedBundles()
	{
		Engine.Reset();
		List<string> bundles = new List<string>();
		// Both lists are merged, so a bundleName passes if it appears in either the primary or the
		// secondary list.
		foreach (BundleWithVersion b in BundleConfig.PRIMARY_BUNDLES) bundles.Add(b.name);
		foreach (BundleWithVersion b in BundleConfig.SECONDARY_BUNDLES) bundles.Add(b.name);

		foreach (MaterialsForBundles m in MaterialChangersList.materialChangesMain)
		{
			Assert.Contains(m.bundleName, bundles);
		}
	}
}
