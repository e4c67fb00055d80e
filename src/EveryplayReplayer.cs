/*
 * Places and shows a replay preview frame for the last recording, using the thumbnail from
 * EveryplayController or defaultTexture when there is none. Callers move the frame onto one of the
 * positioningTextures by index and show it; if no thumbnail is ready, isWillingToShowFrame records
 * that the frame is still wanted. Two coroutines, started and stopped by name, add real-time
 * delays before stopping the recording and before showing the frame at defaultFrame, and
 * hideReplayer cancels both and resets the flags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class EveryplayReplayer : MonoBehaviour
{
    public bool animatePlayButton = true;
    public bool isWillingToShowFrame = false;
    public float timeForStopRecordingCoroutine = 0.15f; //how much the game stops before showing the replay
    public float timeForShowingFrameCoroutine = 0.3f; // how much the replayer frame takes to load the graphics and show.
    public List<UITexture> positioningTextures;
    /// <summary>
    /// Index into positioningTextures used by showFrameCoroutine; it stays 0 until setDefaultFrame
    /// changes it.
    /// </summary>
    private int defaultFrame;

    public bool isWaitingForStop = false;
    public EPFrame frame;
    public Texture2D defaultTexture;

    void Awake()
    {
        EveryplayController.Instance.checkUserEnabled();
        if (positioningTextures!=null)
        {
            for (int i = 0; i < positioningTextures.Count; i++)
            {
                // The placeholder textures only mark positions, so their images and any image on
                // the parent's UITexture are cleared and only the frame draws there.
                positioningTextures[i].mainTexture = null;
                GameObject parent = positioningTextures[i].transform.parent.gameObject;
                if (parent != null)
                {
                    UITexture texture = parent.GetComponent<UITexture>();
                    if (texture != null)
                    {
                        texture.mainTexture = null;
                    }
                }
            }
        }
        if (frame != null)
        {
            frame.hidePlayer(defaultTexture);
        }
    }
	
    public bool showReplayerInPosition(int index, bool showWhenReady)
    {
        // The frame is moved only for an index below Count; otherwise it keeps its current
        // position and can still be shown.
        if (positioningTextures!=null && positioningTextures.Count>0 && index<positioningTextures.Count)
        {
            frame.changePosition(positioningTextures[index]);
        }

        // Returns true only when the frame was shown from a recording, and a null thumbnail falls
        // back to defaultTexture.
        if (EveryplayController.Instance.isRecordingAndReturnThumbnail()) 
        {
            if (EveryplayController.Instance.getThumbnail() != null) 
            {
               frame.showPlayerWithTexture (EveryplayController.Instance.getThumbnail (), animatePlayButton);
			}
            else
            {
               frame.showPlayerWithTexture(defaultTexture, animatePlayButton);
            }
            return true;
        }
        
		else 
		{
			if(showWhenReady)
			{
				// Marks the frame as still wanted for later; in test mode it is shown at once, yet
				// the method still returns false.
				isWillingToShowFrame = true;
				
				if(EveryplayController.isTestMode)
				{
					frame.showPlayerWithTexture(EveryplayController.Instance.getThumbnail(), animatePlayButton);
				}
			}
			
			return false;
		}
    }

    private IEnumerator stopRecordingCoroutine()
    {
        var startTime = Time.realtimeSinceStartup;
        // Waits on real time, so the delay also ends with the game paused; with the default 0.15
        // the recording stops 0.15 s after the start.
        while (Time.realtimeSinceStartup < startTime + timeForStopRecordingCoroutine)
        {
            yield return null;
        }
        EveryplayController.Instance.stopRecording(); 
    }
    public void setDefaultFrame(int index)
    {
        defaultFrame = index;
    }
    private IEnumerator showFrameCoroutine()
    {
        var startTime = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup < startTime + timeForShowingFrameCoroutine)
        {
            yield return null;
        }
        showReplayerInPosition(defaultFrame, true);
    }
    public void stopStopCoroutine()
    {
        // Each pair starts and stops a coroutine by the same method name string, which is what
        // lets a stop cancel a pending start.
        StopCoroutine("stopRecordingCoroutine");
    }
    public void startStopCoroutine()
    {
        StartCoroutine("stopRecordingCoroutine");
    }
    public void stopShowFrameCoroutine()
    {
        StopCoroutine("showFrameCoroutine");
    }
    public void startShowFrameCoroutine()
    {
        StartCoroutine("showFrameCoroutine");
    }
    public void hideReplayer()
    {
        stopShowFrameCoroutine();
        stopStopCoroutine();
        isWillingToShowFrame = false;
        isWaitingForStop = false;
        frame.hidePlayer(defaultTexture);
    }

    public void replay()
    {
        EveryplayController.Instance.tryToPlayLastRecording();
    }

    public bool showMainReplayer()
    {
        return showReplayerInPosition(0, true);
    }
}
