using System;

/// <summary>
/// Counts the days in a row on which the game was played, in prefs.
/// </summary>
public static class DailyBonusController
{
	private static string lastDayKey = "dailyBonusLastDay";
	private static string daysInRowKey = "dailyBonusDaysInRow";

	/// <summary>
	/// Today counts once: a day after the last one adds one, a gap starts again at 1.
	/// </summary>
	public static int DaysInRow
	{
		get
		{
			int today = (int)(DateTime.Now.Date.Ticks / TimeSpan.TicksPerDay);
			int lastDay = SimpleCrypt.GetInt(lastDayKey, 0);
			int days = SimpleCrypt.GetInt(daysInRowKey, 0);
			if (lastDay != today)
			{
				days = (lastDay == today - 1) ? days + 1 : 1;
				SimpleCrypt.SetInt(lastDayKey, today);
				SimpleCrypt.SetInt(daysInRowKey, days);
			}
			return days;
		}
	}
}
