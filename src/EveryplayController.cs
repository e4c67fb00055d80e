using UnityEngine;
using System.Collections;

/// <summary>
/// Records the play through Everyplay: starts, pauses, resumes and stops a recording, takes its
/// thumbnail at a random moment, keeps the last finished recording for replay, and shows it on the
/// replayer frame once it is ready when the frame is waiting for it.
/// </summary>
public class EveryplayController : MonoBehaviour
{
	/// <summary>
	/// In test mode the replayer frame shows at once, without waiting for a recording.
	/// </summary>
	public static bool isTestMode = false;

	private static EveryplayController instance;
	private EveryplayReplayer replayer;
	private bool userEnabled;
	private bool recording;
	private bool recordingFinished;
	private Texture2D thumbnail;
	private float thumbnailFrom, thumbnailTo, maxLength;

	public static EveryplayController Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<EveryplayController>();
				if (instance == null)
				{
					instance = new GameObject("EveryplayController").AddComponent<EveryplayController>();
				}
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	/// <summary>
	/// Recording is on only where the device supports it and the game shows Everyplay.
	/// </summary>
	public void checkUserEnabled()
	{
		userEnabled = ConfigData.EVERYPLAY_VISIBLE && Everyplay.IsRecordingSupported();
	}

	public void setReplayer(EveryplayReplayer newReplayer)
	{
		replayer = newReplayer;
	}

	public bool getRecording()
	{
		return recording;
	}

	public bool getRecordingFinished()
	{
		return recordingFinished;
	}

	public Texture2D getThumbnail()
	{
		return thumbnail;
	}

	/// <summary>
	/// True when a finished recording is ready to replay (its thumbnail is then in getThumbnail).
	/// </summary>
	public bool isRecordingAndReturnThumbnail()
	{
		return recordingFinished;
	}

	/// <summary>
	/// Drops the last recording and starts a new one; the thumbnail is taken at a random time
	/// between thumbnailFrom and thumbnailTo seconds, and the recording stops after maxLength seconds.
	/// </summary>
	public void tryToStartRecordingWithRandomThumbnail(float from, float to, float length)
	{
		thumbnailFrom = from;
		thumbnailTo = to;
		maxLength = length;
		removeRecording();
		if (!userEnabled)
		{
			return;
		}
		Everyplay.StartRecording();
		recording = true;
		Invoke("takeThumbnail", Random.Range(thumbnailFrom, thumbnailTo));
		Invoke("stopRecording", maxLength);
	}

	private void takeThumbnail()
	{
		if (recording)
		{
			thumbnail = new Texture2D(Screen.width / 4, Screen.height / 4);
			Everyplay.SetThumbnailTargetTexture(thumbnail);
			Everyplay.TakeThumbnail();
		}
	}

	public void pauseRecording()
	{
		if (recording)
		{
			Everyplay.PauseRecording();
		}
	}

	public void resumeRecording()
	{
		if (recording)
		{
			Everyplay.ResumeRecording();
		}
	}

	/// <summary>
	/// Finishes the recording; a replayer frame that waits for it is shown.
	/// </summary>
	public void stopRecording()
	{
		if (!endRecording())
		{
			return;
		}
		recordingFinished = true;
		if (replayer != null && replayer.isWillingToShowFrame)
		{
			replayer.showMainReplayer();
		}
	}

	/// <summary>
	/// Starts the recording again from now, with the last thumbnail times and length.
	/// </summary>
	public void restartRecording()
	{
		tryToStartRecordingWithRandomThumbnail(thumbnailFrom, thumbnailTo, maxLength);
	}

	public void removeRecording()
	{
		endRecording();
		recordingFinished = false;
		thumbnail = null;
	}

	// stops a running recording and its timers; false when none was running
	private bool endRecording()
	{
		if (!recording)
		{
			return false;
		}
		CancelInvoke();
		Everyplay.StopRecording();
		recording = false;
		return true;
	}

	public void tryToPlayLastRecording()
	{
		if (recordingFinished)
		{
			Everyplay.PlayLastRecording();
		}
	}
}
