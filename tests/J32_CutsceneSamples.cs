/*
 * Tests the WellFired cutscene sample components. AutoPlaySequence starts a sequence after its
 * delay, AlterPlaybackForASequence changes its playback rate, and AmbientLightAdjuster sets the
 * ambient light. The controller GUI writes its help text, and BasicCharacterControls pushes a
 * rigidbody with W, A, S and D. The last test checks that a sequence plays only once and that an
 * AutoPlaySequence without a sequence logs an error.
 */
using WellFired;
using UnityEngine;
using Xunit;

public class J32_CutsceneSamples
{
	[Fact]
	public void J32_SequencePlaysAfterDelayAndSlows()
	{
		Engine.Reset();
		GameObject scene = new GameObject("Cutscene");
		USSequencer sequence = scene.AddComponent<USSequencer>();
		sequence.Duration = 60f;
		AutoPlaySequence autoPlay = scene.AddComponent<AutoPlaySequence>();
		autoPlay.sequence = sequence;
		autoPlay.delay = 2f;
		scene.AddComponent<AlterPlaybackForASequence>().sequence = sequence;
		scene.AddComponent<AmbientLightAdjuster>().ambientLightColor = Color.white;
		scene.AddComponent<BasicCharacterControllerGUI>();
		GameObject cat = new GameObject("Cat");
		Rigidbody body = cat.AddComponent<Rigidbody>();
		cat.AddComponent<BasicCharacterControls>().cutscene = sequence;
		Input.SetKey(KeyCode.W, true);

		// At 1.5 s the 2 s delay hasn't passed, yet holding W has already pushed the body to -15
		// on x.
		Engine.Run(1.5f, 0.5f);
		Assert.False(sequence.IsPlaying);
		Assert.Equal(-15f, body.velocity.x, 3);
		Assert.Equal(Color.white, RenderSettings.ambientLight);
		Assert.Contains("W, A, S and D : Move Character.", GUI.text);

		Engine.Run(1f, 0.5f);
		Assert.True(sequence.IsPlaying);
		Vector3 pushed = body.velocity;
		// Once the sequence plays, W no longer changes the velocity, and 7 s later the playback
		// rate reads -4.
		Engine.Run(7f, 0.5f);
		Assert.Equal(pushed, body.velocity);
		Assert.Equal(-4f, sequence.PlaybackRate, 3);
	}

	[Theory]
	[InlineData(KeyCode.W, -1f, 0f)]
	[InlineData(KeyCode.S, 1f, 0f)]
	[InlineData(KeyCode.A, 0f, -1f)]
	[InlineData(KeyCode.D, 0f, 1f)]
	public void J32_KeysPushTheBody(KeyCode key, float x, float z)
	{
		Engine.Reset();
		GameObject cat = new GameObject("Cat");
		Rigidbody body = cat.AddComponent<Rigidbody>();
		cat.AddComponent<BasicCharacterControls>().strength = 4f;
		Input.SetKey(key, true);

		// With strength 4, half a second of one key gives a speed of 2 on one axis: W and S act on
		// x with opposite signs, A and D on z.
		Engine.Run(0.5f, 0.25f);

		Assert.Equal(new Vector3(2f * x, 0f, 2f * z), body.velocity);
	}

	[Fact]
	public void J32_SequencePlaysOnceAndNeedsOne()
	{
		Engine.Reset();
		GameObject scene = new GameObject("Cutscene");
		USSequencer sequence = scene.AddComponent<USSequencer>();
		sequence.Duration = 1f;
		scene.AddComponent<AutoPlaySequence>().sequence = sequence;
		// This AutoPlaySequence has no sequence and logs the error that the last assert checks.
		new GameObject("Empty").AddComponent<AutoPlaySequence>();

		Engine.Run(1.5f, 0.5f);
		Assert.True(sequence.IsPlaying);
		// The 1 s sequence has stopped by 4.5 s and was not started again.
		Engine.Run(3f, 0.5f);
		Assert.False(sequence.IsPlaying);
		Assert.Contains(Debug.logs, l => l.StartsWith("Error: You have added an AutoPlaySequence"));
	}
}
