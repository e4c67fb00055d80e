// Stands in for Everyplay: keeps the recording state and the metadata; records nothing.
using System.Collections.Generic;
using UnityEngine;

public static class Everyplay
{
	public static bool recordingSupported = true;
	public static bool recording;
	public static bool paused;
	public static bool hasRecording;
	public static int playCount;
	public static Dictionary<string, object> metadata = new Dictionary<string, object>();

	public static bool IsRecordingSupported()
	{
		return recordingSupported;
	}

	public static void StartRecording()
	{
		recording = true;
		paused = false;
	}

	public static void PauseRecording()
	{
		paused = true;
	}

	public static void ResumeRecording()
	{
		paused = false;
	}

	public static void StopRecording()
	{
		if (recording) hasRecording = true;
		recording = false;
	}

	public static void SetThumbnailTargetTexture(Texture2D texture)
	{
	}

	/// <summary>
	/// Empty, as is SetThumbnailTargetTexture: no thumbnail is ever drawn into a texture, unlike
	/// Everyplay.
	/// </summary>
	public static void TakeThumbnail()
	{
	}

	public static void PlayLastRecording()
	{
		if (hasRecording) playCount++;
	}

	public static void SetMetadata(string key, object value)
	{
		metadata[key] = value;
	}
}
