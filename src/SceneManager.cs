/*
 * Holds the scene names used when loading levels. BundleDownloader compares backendConnector
 * against the loaded level name before leaving the connector scene.
 */
using UnityEngine;
using System.Xml.Serialization;

public static class SceneManager
{
    public static string preSplashScreen            = "SplashScreenOnlyLoading";
    public static string assetBundleLoader          = "AssetBundleLoading";
    public static string splashScreen               = "Splashscreen";
    /// <summary>
    /// This must match the connector scene's name exactly, or bundleDownloadingSceneCompleted never
    /// switches scenes.
    /// </summary>
    public static string backendConnector           = "Connect";
    public static string secondSplashScreen         = "SecondSplashscreen";
    public static string mainMenu                   = "MainMenu";
	public static string loading                    = "Loading";
    public static string catCustomization           = "CatCustomization";
    public static string chooseLevel3D              = "ChooseLevel3D";
    public static string chooseLevel                = "ChooseLevel";
    public static string settings                   = "Settings";
    
    public static string multiplayerGameSelect      = "MultiplayerSelection";

    public static string logoutHandler              = "LogoutHandler";

	/// <summary>
	/// Always reports false, whatever the current state.
	/// </summary>
	public static bool LoadBundleLoaderIfRequired()
	{
			return false;
	}
    
}
