/*
 * Checks the encrypted save store. Typed values written through SimpleCrypt read back unchanged,
 * and the raw PlayerPrefs text does not show them. Missing keys give the caller's default, or the
 * type's zero when no default is passed. A stored zero or empty value wins over any default.
 */
using UnityEngine;
using Xunit;

public class J02_EncryptedSaveValues
{
	[Fact]
	public void J02_ValuesReadBackEncryptedAndMissingKeysGiveDefaults()
	{
		Engine.Reset();
		SimpleCrypt.SetString("name", "Rex 7");
		SimpleCrypt.SetInt("coins", 1234);
		SimpleCrypt.SetFloat("speed", 2.5f);
		SimpleCrypt.SetLong("ticks", 636000000000000000L);

		Assert.Equal("Rex 7", SimpleCrypt.GetString("name"));
		Assert.Equal(1234, SimpleCrypt.GetInt("coins"));
		Assert.Equal(2.5f, SimpleCrypt.GetFloat("speed"));
		Assert.Equal(636000000000000000L, SimpleCrypt.GetLong("ticks"));
		// The raw PlayerPrefs entry under the same key must not contain the plain text or digits.
		Assert.DoesNotContain("Rex", PlayerPrefs.GetString("name"));
		Assert.DoesNotContain("1234", PlayerPrefs.GetString("coins"));
		Assert.DoesNotContain("2.5", PlayerPrefs.GetString("speed"));

		Assert.Equal("none", SimpleCrypt.GetString("nokey", "none"));
		Assert.Equal(-1, SimpleCrypt.GetInt("nokey", -1));
		Assert.Equal(0.5f, SimpleCrypt.GetFloat("nokey", 0.5f));
		Assert.Equal(9L, SimpleCrypt.GetLong("nokey", 9L));
		Assert.Equal(string.Empty, SimpleCrypt.GetString("nokey"));
		Assert.Equal(0, SimpleCrypt.GetInt("nokey"));
		Assert.Equal(0f, SimpleCrypt.GetFloat("nokey"));
		Assert.Equal(0L, SimpleCrypt.GetLong("nokey"));
	}

	[Fact]
	public void J02_StoredZeroOrEmptyWinsOverDefault()
	{
		Engine.Reset();
		SimpleCrypt.SetInt("k", 0);
		SimpleCrypt.SetString("s", string.Empty);
		SimpleCrypt.SetFloat("f", 0f);

		Assert.True(SimpleCrypt.HasKey("k"));
		Assert.Equal(0, SimpleCrypt.GetInt("k", 5));
		Assert.Equal(string.Empty, SimpleCrypt.GetString("s", "x"));
		Assert.Equal(0f, SimpleCrypt.GetFloat("f", 3f));
	}

	[Fact]
	public void J02_RandomSeparatorsChangeStoredTextNotValue()
	{
		Engine.Reset();
		string text = "the quick brown fox, 0123456789 !?";
		// Seeding Random differently before each write gives different stored text for the same
		// input. Both entries still decode to the same string.
		Random.seed = 1;
		SimpleCrypt.SetString("a", text);
		Random.seed = 2;
		SimpleCrypt.SetString("b", text);

		Assert.NotEqual(PlayerPrefs.GetString("a"), PlayerPrefs.GetString("b"));
		Assert.Equal(text, SimpleCrypt.GetString("a"));
		Assert.Equal(text, SimpleCrypt.GetString("b"));
	}
}
