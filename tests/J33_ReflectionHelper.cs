/*
 * Tests ReflectionHelper through IReflectionHelper, using NetworkTimer and the network state
 * types. Assignability holds in one direction only, enum and value-type checks answer both ways,
 * and public fields, properties and methods are found by name. The theory checks that a non-public
 * or absent name returns null from all three lookups.
 */
using WellFired.Shared;
using UnityEngine;
using Xunit;

public class J33_ReflectionHelper
{
	[Fact]
	public void J33_TypeQuestionsAnswered()
	{
		Engine.Reset();
		IReflectionHelper helper = new ReflectionHelper();

		Assert.True(helper.IsAssignableFrom(typeof(MonoBehaviour), typeof(NetworkTimer)));
		Assert.False(helper.IsAssignableFrom(typeof(NetworkTimer), typeof(MonoBehaviour)));
		Assert.True(helper.IsEnum(typeof(NetworkGameState)));
		Assert.False(helper.IsEnum(typeof(int)));
		Assert.True(helper.IsValueType(typeof(NetworkGameStateTransition)));
		Assert.False(helper.IsValueType(typeof(NetworkTimer)));
		Assert.Equal(typeof(float), helper.GetField(typeof(NetworkTimer), "elapsedTime").FieldType);
		Assert.Equal(typeof(float), helper.GetProperty(typeof(NetworkTimer), "ElapsedTime").PropertyType);
		Assert.Equal("StartTimer", helper.GetMethod(typeof(NetworkTimer), "StartTimer").Name);
	}

	[Theory]
	[InlineData("duration")]
	[InlineData("Update")]
	[InlineData("photonView")]
	[InlineData("Missing")]
	public void J33_NonPublicOrMissingMembersAreNull(string name)
	{
		Engine.Reset();
		IReflectionHelper helper = new ReflectionHelper();

		// The same name is tried as a field, a property and a method, so each lookup must return
		// null without throwing.
		Assert.Null(helper.GetField(typeof(NetworkTimer), name));
		Assert.Null(helper.GetProperty(typeof(NetworkTimer), name));
		Assert.Null(helper.GetMethod(typeof(NetworkTimer), name));
	}
}
