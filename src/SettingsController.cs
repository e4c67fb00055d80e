using UnityEngine;

/// <summary>
/// Applies the settings saved in prefs: music volume and graphics quality.
/// </summary>
public static class SettingsController
{
	public static void applySettingsFromPrefs()
	{
		SoundManager.SetVolumeMusic(PrefsKeysMain.getMusicVolume());
		QualitySettings.SetQualityLevel(QualityController.Instance.QualityLevel);
	}
}
