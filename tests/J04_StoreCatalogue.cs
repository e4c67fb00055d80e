/*
 * Checks the in-app pack table. Each pack type maps to a product id, and name, cost, gold and gems
 * match whether looked up by type or by id. Unknown ids or out-of-range types give empty or zero
 * values, and each logs one error, counted through Debug.logs.
 */
using UnityEngine;
using Xunit;

public class J04_StoreCatalogue
{
	[Fact]
	public void J04_PackByTypeAndByProductIdAgree()
	{
		Engine.Reset();
		// InApp_7's id, name, price and rewards are pinned exactly here, and a successful lookup
		// must log no error.
		string id = InAppValues.getKey(InAppValues.InAppType.InApp_7);

		Assert.Equal("mixed_pack_100_dog", id);
		Assert.Equal("Dog of wall street", InAppValues.getName(id));
		Assert.Equal(99.99f, InAppValues.getCost(id));
		Assert.Equal(150000, InAppValues.getGold(id));
		Assert.Equal(2200, InAppValues.getGems(id));
		Assert.Equal(InAppValues.getCost(id), InAppValues.getCost(InAppValues.InAppType.InApp_7));
		Assert.Equal(InAppValues.getGold(id), InAppValues.getGold(InAppValues.InAppType.InApp_7));
		Assert.Equal(InAppValues.getGems(id), InAppValues.getGems(InAppValues.InAppType.InApp_7));
		Assert.Empty(Debug.logs.FindAll(l => l.StartsWith("Error")));
	}

	[Theory]
	[InlineData(InAppValues.InAppType.InApp_1)]
	[InlineData(InAppValues.InAppType.InApp_2)]
	[InlineData(InAppValues.InAppType.InApp_3)]
	[InlineData(InAppValues.InAppType.InApp_4)]
	[InlineData(InAppValues.InAppType.InApp_5)]
	[InlineData(InAppValues.InAppType.InApp_6)]
	public void J04_EveryPackIsTheSameByIdAndByType(InAppValues.InAppType type)
	{
		Engine.Reset();
		string id = InAppValues.getKey(type);

		Assert.Equal(InAppValues.getName(type), InAppValues.getName(id));
		Assert.Equal(InAppValues.getCost(type), InAppValues.getCost(id));
		Assert.Equal(InAppValues.getGold(type), InAppValues.getGold(id));
		Assert.Equal(InAppValues.getGems(type), InAppValues.getGems(id));
		// Every listed pack must cost something and give some gold or gems.
		Assert.True(InAppValues.getCost(id) > 0f);
		Assert.True(InAppValues.getGold(id) + InAppValues.getGems(id) > 0);
	}

	[Fact]
	public void J04_UnknownPackLogsAnErrorAndGivesNothing()
	{
		Engine.Reset();
		// Casting 99 to the enum gives a type with no entry in the table.
		InAppValues.InAppType unknown = (InAppValues.InAppType)99;

		Assert.Equal(0f, InAppValues.getCost("no_such_pack"));
		Assert.Equal(0, InAppValues.getGold("no_such_pack"));
		Assert.Equal(0, InAppValues.getGems("no_such_pack"));
		Assert.Equal(string.Empty, InAppValues.getName("no_such_pack"));
		Assert.Equal(string.Empty, InAppValues.getKey(unknown));
		Assert.Equal(0, InAppValues.getGold(unknown));
		Assert.Equal(0, InAppValues.getGems(unknown));
		Assert.Equal(0f, InAppValues.getCost(unknown));
		Assert.Equal(string.Empty, InAppValues.getName(unknown));
		// Nine failed lookups above must give exactly nine errors naming InAppValues, one per
		// lookup.
		Assert.Equal(9, Debug.logs.FindAll(l => l.StartsWith("Error") && l.Contains("InAppValues")).Count);
	}
}
