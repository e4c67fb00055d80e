/*
 * Captures the screen to a fixed file name and reads the latest capture back as a texture from the
 * persistent data folder. The Instance accessor finds the scene's controller on first use and
 * keeps it across scene loads.
 */
using UnityEngine;
using System.IO;

public class ScreenShotController : MonoBehaviour {

    private bool screenshotExists = false;

    public static string screenshot_name = "catsimulator_screenshot.png";

    private static ScreenShotController instance;
    public static ScreenShotController Instance {
        get {
            if( instance == null ) {
                instance = FindObjectOfType<ScreenShotController>();
                DontDestroyOnLoad( instance.gameObject );
            }
            return instance;
        }
    }

    private string screenshot_path;

    void Start() {
        screenshot_path = Application.persistentDataPath + "/" + screenshot_name;
    }

    public void captureScreenShot() {
        screenshot_path = Application.persistentDataPath + "/" + screenshot_name;
        // Passes only the file name, while getRecentScreenShot looks for it under
        // persistentDataPath.
        Application.CaptureScreenshot( screenshot_name );
        disableIOSBackupFlag();
        if(InfoFeedback.Instance != null) {
            // Shows a two-second loading bar, only when InfoFeedback exists.
            InfoFeedback.Instance.showLoadingBar(2.0f);
        }
    }

    /// <summary>
    /// Returns null when no capture file exists; otherwise LoadImage replaces the 1×1 placeholder
    /// with the image's real size.
    /// </summary>
    public Texture2D getRecentScreenShot() {
        screenshot_path = Application.persistentDataPath + "/" + screenshot_name;
        disableIOSBackupFlag();
        if( File.Exists( screenshot_path ) ) {
            byte[] bytes = File.ReadAllBytes( screenshot_path );
            Texture2D tex = new Texture2D( 1, 1 );
            tex.LoadImage( bytes );
            return tex;
        } else {
            return null;

        }
    }

    private void disableIOSBackupFlag() {
    }
}
