/*
 * Static settings for a daily gold and gem bonus; TEST_MODE is a compile-time constant, while the
 * rest can change at run time.
 */
using UnityEngine;

public static class DailyBonusConfig
{	
	public static bool DAILY_BONUS_ENABLED = false;
	
	public static int BASE_GEMS_REWARD = 3;
	
	public const bool TEST_MODE = true;
	
	public static int BASE_GOLD_REWARD = 250;
	
	public static int GOLD_PER_DAY = 250;
		
	public static float SHOW_AFTER = -1f; // sec
}
