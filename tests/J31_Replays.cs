/*
 * Tests the Everyplay replay flow. replayer wires an EPFrame with a thumbnail texture into an
 * inactive EveryplayReplayer, sets its default texture, activates it and registers it with
 * EveryplayController. Each test starts a recording with a random thumbnail, runs the engine clock
 * and checks the frame's visibility, the thumbnail texture, the play count and the recording
 * flags. The cases cover a stop before the thumbnail exists, a replay without a finished
 * recording, and the stop at the maximum length.
 */
using UnityEngine;
using Xunit;

public class J31_Replays
{
	// The replayer and its frame as the level's GUI holds them.
	static EveryplayReplayer replayer(Texture2D defaultTexture)
	{
		GameObject frameObject = new GameObject("EPFrame");
		EPFrame frame = frameObject.AddComponent<EPFrame>();
		frame.thumbnailTexture = frameObject.AddComponent<UITexture>();
		GameObject go = new GameObject("Replayer");
		// Fields are set while the object is inactive so they are in place when it wakes.
		go.SetActive(false);
		EveryplayReplayer r = go.AddComponent<EveryplayReplayer>();
		r.frame = frame;
		r.defaultTexture = defaultTexture;
		go.SetActive(true);
		EveryplayController.Instance.setReplayer(r);
		return r;
	}

	[Fact]
	public void J31_FinishedRecordingShowsItsThumbnailAndReplays()
	{
		Engine.Reset();
		Texture2D defaultTexture = new Texture2D(2, 2);
		EveryplayReplayer r = replayer(defaultTexture);
		Assert.False(r.frame.gameObject.activeSelf);
		Assert.Same(defaultTexture, r.frame.thumbnailTexture.mainTexture);

		EveryplayController.Instance.tryToStartRecordingWithRandomThumbnail(5f, 25f, 60f);
		// After 30 s of recording, the stop and show-frame coroutines start, and one more second
		// lets them show the frame with the controller's thumbnail.
		Engine.Run(30f, 1f);
		r.startStopCoroutine();
		r.startShowFrameCoroutine();
		Engine.Run(1f, 0.05f);

		Assert.True(r.frame.gameObject.activeSelf);
		Assert.NotNull(EveryplayController.Instance.getThumbnail());
		Assert.Same(EveryplayController.Instance.getThumbnail(), r.frame.thumbnailTexture.mainTexture);

		r.replay();
		Assert.Equal(1, Everyplay.playCount);
		// Hiding the replayer hides the frame and puts the default texture back.
		r.hideReplayer();
		Assert.False(r.frame.gameObject.activeSelf);
		Assert.Same(defaultTexture, r.frame.thumbnailTexture.mainTexture);
	}

	[Fact]
	public void J31_RecordingStoppedBeforeItsThumbnailShowsTheDefaultTexture()
	{
		Engine.Reset();
		Texture2D defaultTexture = new Texture2D(2, 2);
		EveryplayReplayer r = replayer(defaultTexture);
		EveryplayController.Instance.tryToStartRecordingWithRandomThumbnail(5f, 25f, 60f);
		// After only 2 s, showMainReplayer returns false but sets isWillingToShowFrame, so a later
		// stop shows the frame with the default texture.
		Engine.Run(2f, 1f);

		Assert.False(r.showMainReplayer());
		Assert.True(r.isWillingToShowFrame);
		Assert.False(r.frame.gameObject.activeSelf);

		EveryplayController.Instance.stopRecording();
		Assert.True(r.frame.gameObject.activeSelf);
		Assert.Same(defaultTexture, r.frame.thumbnailTexture.mainTexture);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void J31_NothingToReplayWithoutAFinishedRecording(bool removed)
	{
		Engine.Reset();
		EveryplayReplayer r = replayer(new Texture2D(2, 2));
		EveryplayController.Instance.tryToStartRecordingWithRandomThumbnail(5f, 25f, 60f);
		// Whether the recording is still running or has been stopped and removed, replay plays
		// nothing.
		if (removed)
		{
			EveryplayController.Instance.stopRecording();
			EveryplayController.Instance.removeRecording();
		}

		r.replay();
		Assert.Equal(0, Everyplay.playCount);
		Assert.False(r.showMainReplayer());
	}

	[Fact]
	public void J31_RecordingStopsAtItsMaximumLengthAndPauses()
	{
		Engine.Reset();
		replayer(new Texture2D(2, 2));
		EveryplayController controller = EveryplayController.Instance;
		controller.tryToStartRecordingWithRandomThumbnail(5f, 25f, 60f);
		controller.pauseRecording();
		Assert.True(Everyplay.paused);
		controller.resumeRecording();
		// A 61 s run ends the recording on its own: the controller reports it finished and no
		// longer recording, and Everyplay has stopped too.
		Engine.Run(61f, 1f);

		Assert.False(controller.getRecording());
		Assert.True(controller.getRecordingFinished());
		Assert.False(Everyplay.recording);
	}
}
