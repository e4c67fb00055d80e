/*
 * Checks how Studio builds name arrays. Names that repeat get trailing spaces so each entry
 * differs. A leading "-" is added unless the caller passes false. Null or empty input yields only
 * "-".
 */
using System.Collections.Generic;
using GameAnalyticsSDK.Setup;
using UnityEngine;
using Xunit;

public class J34_AnalyticsStudios
{
	[Fact]
	public void J34_NamesPaddedToBeDistinct()
	{
		Engine.Reset();
		List<Game> games = new List<Game> { new Game("Run"), new Game("Run"), new Game("Jump") };
		List<Studio> studios = new List<Studio> { new Studio("Cats", "1", games), new Studio("Cats", "2", null) };

		// The second "Cats" gains one space, and passing false drops only the leading "-".
		Assert.Equal(new string[] { "-", "Cats", "Cats " }, Studio.GetStudioNames(studios));
		Assert.Equal(new string[] { "Cats", "Cats " }, Studio.GetStudioNames(studios, false));
		// The expected strings fit padding by list position: index 1 gives "Run " and index 2
		// gives "Jump  ", with two spaces even though "Jump" is unique.
		Assert.Equal(new string[] { "-", "Run", "Run ", "Jump  " }, Studio.GetGameNames(0, studios));
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void J34_NoStudiosGiveOnlyDash(bool addFirstEmpty)
	{
		Engine.Reset();
		// With null studios the flag makes no difference, so "-" comes back even when
		// addFirstEmpty is false.
		Assert.Equal(new string[] { "-" }, Studio.GetStudioNames(null, addFirstEmpty));
	}

	[Fact]
	public void J34_StudioWithoutGamesGivesOnlyDash()
	{
		Engine.Reset();
		List<Studio> studios = new List<Studio> { new Studio("Cats", "1", new List<Game>()), new Studio("Dogs", "2", null) };

		Assert.Equal(new string[] { "-" }, Studio.GetGameNames(0, studios));
		Assert.Equal(new string[] { "-" }, Studio.GetGameNames(1, studios));
		Assert.Equal(new string[] { "-" }, Studio.GetGameNames(0, null));
	}
}
