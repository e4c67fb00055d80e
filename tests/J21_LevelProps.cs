/*
 * Tests level props built by hand: a collision that frees a rigidbody and fires a ladder combo,
 * the ladder's door, NPC, sounds and points, and the scene reset that restores props. It also
 * covers the collision rules by layer and speed, door animation, TV, NPC and bottle sounds, and
 * underwater fog. Each test resets the engine and steps it so start-up code runs before the calls
 * under test. Sounds are checked by the clip names the sound manager lists as playing.
 */
using UnityEngine;
using Xunit;

public class J21_LevelProps
{
	/// <summary>
	/// Puts a single clip with the given name into a sound set, so a test can tell by that name
	/// which sound played.
	/// </summary>
	static AnimationSoundSerialized sound(string clip)
	{
		AnimationSoundSerialized s = new AnimationSoundSerialized();
		AudioClip c = new AudioClip();
		c.name = clip;
		s.clips = new AudioClip[] { c };
		return s;
	}

	/// <summary>
	/// A collision from a new object on the given layer, moving along x at the given speed relative
	/// to the body it hits.
	/// </summary>
	static Collision hit(int layer, float speed)
	{
		Collision c = new Collision();
		c.gameObject = new GameObject("hitter");
		c.gameObject.layer = layer;
		c.relativeVelocity = new Vector3(speed, 0f, 0f);
		return c;
	}

	// A vase knocked by the player calls the ladder, which opens the door, calms the NPC and
	// scores its interaction's points; the level's reset puts the vase back.
	[Fact]
	public void J21_CollisionRunsTheLadderComboAndResetRestores()
	{
		Engine.Reset();
		// Collisions act only once the scene counts as initialized, as the last row of
		// J21_CollisionRules shows.
		GameState.Instance.initializedScene = true;
		Rigidbody vase = new GameObject("vase").AddComponent<Rigidbody>();
		vase.isKinematic = true;
		SetRigidbodyOnCollisionExtended onHit = vase.gameObject.AddComponent<SetRigidbodyOnCollisionExtended>();
		// Layer 8 is the instant mask, so a hit from that layer frees the vase at any speed, even
		// 0.
		onHit.instantPointsMask.value = 1 << 8;
		ChangeStateAndMoveLadder ladder = new GameObject("ladder").AddComponent<ChangeStateAndMoveLadder>();
		ComboReceiverData call = new ComboReceiverData();
		call.receiver = ladder.gameObject;
		// The collision calls proceed on the ladder's object by method name.
		call.method = "proceed";
		onHit.callObjects = new ComboReceiverData[] { call };
		Animation door = new GameObject("door").AddComponent<Animation>();
		door.clip = new AnimationClip();
		door.clip.name = "open";
		door.clip.length = 1f;
		ladder.doors = door.gameObject.AddComponent<OpenDoors>();
		ladder.doors.animations = new System.Collections.Generic.List<Animation>() { door };
		ladder.aiToChange = new GameObject("npc").AddComponent<NPC_AI>();
		ladder.aiToChange.state = NPC_AI.AiState.Follow;
		ladder.soundLadder = sound("ladder");
		ladder.soundNPC = sound("scream");
		ladder.interaction = new GameObject("interaction").AddComponent<Interaction>();
		ladder.interaction.pointsForCompletion = 30;
		// The test expects the scene initializer to move this object to 1000, 1000, 1000.
		Transform parked = new GameObject("parked").AddComponent<MoveObjectAndSetOnReset>().transform;
		// One step lets every component run its start-up code before the hit.
		Engine.Step(0.1f);

		vase.SendMessage("OnCollisionEnter", hit(8, 0f));
		Assert.False(vase.isKinematic);
		Assert.True(door.IsPlaying("open"));
		Assert.Equal(NPC_AI.AiState.Idle, ladder.aiToChange.state);
		Assert.Contains("ladder", SoundManager.Instance.playingSFX);
		// The ladder sound and the door start at once; the NPC's scream and the 30 points only
		// come within the following second.
		Engine.Run(1f, 0.1f);
		Assert.Contains("scream", SoundManager.Instance.playingSFX);
		Assert.Equal(30, PointController.Instance.Points);

		GameObject flowObject = new GameObject("gameflow");
		// Kept inactive, so the flow controller's own start-up code does not run and only
		// initializeScene acts on it.
		flowObject.SetActive(false);
		GameflowController flow = flowObject.AddComponent<GameflowController>();
		flow.moveController = new GameObject("movement").AddComponent<MovementController>();
		ObjectInitializer init = new GameObject("init").AddComponent<ObjectInitializer>();
		init.player = new GameObject("Player");
		// Initializing the scene makes the vase kinematic again, parks the marked object and hands
		// the player to the movement controller. The second hit frees the vase again, so the reset
		// also re-arms the collision.
		init.initializeScene(flow);
		Assert.True(vase.isKinematic);
		Assert.Equal(new Vector3(1000, 1000, 1000), parked.position);
		Assert.Same(init.player, flow.moveController.playerObject);
		vase.SendMessage("OnCollisionEnter", hit(8, 0f));
		Assert.False(vase.isKinematic);
	}

	// A ladder with no NPC to calm still scores its points.
	[Fact]
	public void J21_LadderWithoutNpcStillScores()
	{
		Engine.Reset();
		ChangeStateAndMoveLadder ladder = new GameObject("ladder").AddComponent<ChangeStateAndMoveLadder>();
		ladder.soundLadder = sound("ladder");
		ladder.interaction = new GameObject("interaction").AddComponent<Interaction>();
		ladder.interaction.pointsForCompletion = 30;
		Engine.Step(0.1f);

		// Called directly, with no NPC and no door assigned, proceed must still award the 30
		// points within 1 s.
		ladder.proceed();
		Engine.Run(1f, 0.1f);
		Assert.Equal(30, PointController.Instance.Points);
	}

	// The instant layer changes the body at any speed, the conditional one only above its speed
	// (3), other layers never, and nothing before the scene is initialized.
	[Theory]
	[InlineData(8, 0f, true, false)]
	[InlineData(9, 2f, true, true)]
	[InlineData(9, 4f, true, false)]
	[InlineData(10, 9f, true, true)]
	[InlineData(8, 9f, false, true)]
	public void J21_CollisionRules(int layer, float speed, bool initialized, bool kinematic)
	{
		Engine.Reset();
		GameState.Instance.initializedScene = initialized;
		Rigidbody body = new GameObject("body").AddComponent<Rigidbody>();
		body.isKinematic = true;
		SetRigidbodyOnCollision onHit = body.gameObject.AddComponent<SetRigidbodyOnCollision>();
		onHit.instantPointsMask.value = 1 << 8;
		// Layer 9 is the conditional mask. The rows show speed 2 leaves the body kinematic and
		// speed 4 frees it. Layer 10 is in neither mask and leaves the body kinematic even at 9,
		// and layer 8 does nothing before initialization.
		onHit.conditionalPointsMask.value = 1 << 9;
		Engine.Step(0.1f);
		body.SendMessage("OnCollisionEnter", hit(layer, speed));
		Assert.Equal(kinematic, body.isKinematic);
	}

	// A closing door plays its clip backwards from the end and stops at its start.
	[Fact]
	public void J21_DoorOpensAndClosesAgain()
	{
		Engine.Reset();
		Animation door = new GameObject("door").AddComponent<Animation>();
		door.clip = new AnimationClip();
		door.clip.name = "open";
		door.clip.length = 1f;
		OpenDoors doors = door.gameObject.AddComponent<OpenDoors>();
		doors.animations = new System.Collections.Generic.List<Animation>() { door };
		// The 1 s clip plays to its end and has stopped within 1.2 s.
		doors.open();
		Engine.Run(1.2f, 0.1f);
		Assert.False(door.IsPlaying("open"));

		// Closing plays the same clip backwards from its end. After 0.5 s its time is near the
		// middle (0.4 to 0.6), and within a further 0.7 s it has stopped at its start.
		doors.close();
		Engine.Run(0.5f, 0.1f);
		Assert.True(door.IsPlaying("open"));
		Assert.InRange(door["open"].time, 0.4f, 0.6f);
		Engine.Run(0.7f, 0.1f);
		Assert.False(door.IsPlaying("open"));
	}

	[Fact]
	public void J21_SoundsScreensAndWater()
	{
		Engine.Reset();
		AudioSource tvSource = new GameObject("tv").AddComponent<AudioSource>();
		tvSource.gameObject.AddComponent<Renderer>().sharedMaterials = new Material[] { new Material("screen") };
		TVScreen tv = tvSource.gameObject.AddComponent<TVScreen>();
		// The screen changes every second. The test checks only the looping TV sound and the state
		// after destroyTV.
		tv.changeScreenRepeatRate = 1f;
		tv.tvSound = sound("tv");
		NPCAnimationSound npc = new GameObject("npc").AddComponent<NPCAnimationSound>();
		npc.clapSound = sound("clap");
		npc.barkSound = sound("bark");
		AudioSource npcSource = npc.gameObject.AddComponent<AudioSource>();
		PotInteractionController pot = new GameObject("pot").AddComponent<PotInteractionController>();
		pot.crashBottleSound = sound("crash");
		CallPotInteractionController bottle = new GameObject("bottle").AddComponent<CallPotInteractionController>();
		bottle.potInteractionController = pot;
		Engine.Step(0.1f);
		Assert.True(tvSource.isPlaying && tvSource.loop && tvSource.clip.name == "tv");

		npc.playClapSound();
		Assert.Equal("clap", npcSource.clip.name);
		// With the component disabled, playBarkSound leaves the clap clip in the source.
		npc.enabled = false;
		npc.playBarkSound();
		Assert.Equal("clap", npcSource.clip.name);
		// The bottle passes the call to its pot controller, which plays the crash sound.
		bottle.playSoundCrashBottle();
		Assert.Contains("crash", SoundManager.Instance.playingSFX);

		tv.destroyTV();
		Assert.False(tvSource.isPlaying);
		// A destroyed TV either shows its texture shifted by half along x or has its renderer
		// turned off.
		Assert.True(tvSource.GetComponent<Renderer>().material.mainTextureOffset == new Vector2(0.5f, 0f) || !tvSource.GetComponent<Renderer>().enabled);

		UnderWaterFog water = new GameObject("water").AddComponent<UnderWaterFog>();
		// The water surface is at height 10, so at 20 the player and camera are above it and at 5
		// below it.
		water.transform.position = new Vector3(0f, 10f, 0f);
		water.CameraTransform = new GameObject("camera").transform;
		water.mc = new GameObject("movement").AddComponent<MovementController>();
		water.mc.playerObject = new GameObject("Player");
		water.mc.playerObject.AddComponent<Rigidbody>();
		water.makePlayerGrounded = true;
		water.CameraTransform.position = water.mc.playerObject.transform.position = new Vector3(0f, 20f, 0f);
		// Starts ungrounded so the test can see that going under water grounds the player and
		// leaving the water clears it again.
		MoveState.Instance.isGrounded = false;
		Engine.Run(0.2f, 0.1f);
		Assert.False(water.isUnderWater || water.isCameraUnderWater);
		water.CameraTransform.position = water.mc.playerObject.transform.position = new Vector3(0f, 5f, 0f);
		Engine.Run(0.2f, 0.1f);
		// Under water the fog is on, the player counts as grounded, and the rigidbody gets an
		// upward velocity.
		Assert.True(water.isUnderWater && water.isCameraUnderWater && RenderSettings.fog && MoveState.Instance.isGrounded);
		Assert.True(water.mc.playerObject.rigidbody.velocity.y > 0f);
		water.CameraTransform.position = water.mc.playerObject.transform.position = new Vector3(0f, 20f, 0f);
		Engine.Run(0.2f, 0.1f);
		Assert.False(water.isUnderWater || RenderSettings.fog || MoveState.Instance.isGrounded);
	}
}
