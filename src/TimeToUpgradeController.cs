using UnityEngine;

/// <summary>
/// Decides when the level offers the "time to upgrade" popup that leads to buying a better character:
/// first character 1 (the game adds its price in gold), after a time challenge has been finished;
/// then character 2, at a level's start, once the player's gold pays for it. Opening the
/// customisation for character 2 ends the offers (PrefsKeys.setTimeToUpgradeShown).
/// </summary>
public static class TimeToUpgradeController
{
	public static int FIRST_CHARACTER = 1;
	public static int SECOND_CHARACTER = 2;

	private static bool appear = false;
	private static bool appearOnStart = false;

	public static void checkConditions(int gold)
	{
		appear = false;
		appearOnStart = false;
		if (PrefsKeys.getTimeToUpgradeShown(0) || PrefsKeys.getForceingCharacterUpgrade(0))
		{
			return;
		}
		if (!isPurchased(FIRST_CHARACTER))
		{
			appear = PrefsKeys.getTimeChallengesFinished() > 0;
		}
		else if (!isPurchased(SECOND_CHARACTER))
		{
			int price = MainCharacters.Instance.characters[SECOND_CHARACTER].gold;
			appear = price > 0 && gold >= price;
			appearOnStart = appear;
		}
	}

	public static bool shouldAppear()
	{
		return appear;
	}

	public static bool shouldAppearOnStart()
	{
		return appearOnStart;
	}

	/// <summary>
	/// The player took the offer: the customisation forces the purchase of the next character.
	/// </summary>
	public static void savePrefs()
	{
		PrefsKeys.setForceingCharacterUpgrade(true);
		PrefsKeys.setCharacterForceToBuyIndex(isPurchased(FIRST_CHARACTER) ? SECOND_CHARACTER : FIRST_CHARACTER);
	}

	/// <summary>
	/// A forced upgrade whose character is already owned is over.
	/// </summary>
	public static void checkDogCondition()
	{
		int forced = PrefsKeys.getCharacterForceToBuyIndex(-1);
		if (PrefsKeys.getForceingCharacterUpgrade(0) && forced >= 0 && isPurchased(forced))
		{
			PrefsKeys.setForceingCharacterUpgrade(false);
			PrefsKeys.setCharacterForceToBuyIndex(-1);
		}
	}

	private static bool isPurchased(int character)
	{
		if (character >= MainCharacters.Instance.characters.Count)
		{
			return true;
		}
		StuffParams p = MainCharacters.Instance.characters[character].prefsParams;
		return PrefsKeys.getStuffParam(p.type, p.number, PrefsKeys.StuffKey.Purchased);
	}
}
