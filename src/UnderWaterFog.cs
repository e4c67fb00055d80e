using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Compares camera and player height against this object's y to swap fog, music pitch and volume,
/// and splash effects. The state flags make each switch run once per crossing.
/// </summary>
public class UnderWaterFog : MonoBehaviour
{
	public float WaterForce = 30f;	
	//Additional change to enable splash sounds
	public AudioClip splashClip ;
	public ParticleEmitter emitter ; // splash emitter
	private float lastSoundTime = 0;
	public float minTimeBetweenSounds = 1; // minimum time after which the splash sound should be played
	public AudioSource DJAudioSource;
	public List<AudioClip> underWaterClips; // clips to play underwater
	
	public Transform CameraTransform;
	public MovementController mc;
	public bool makePlayerGrounded = false;
	
	private Rigidbody playerRigidbody;
	private Transform playerTransform;
	
	/// <summary>
	/// Captured in Start, so leaving the water restores the scene's own fog settings rather than
	/// fixed defaults.
	/// </summary>
	private Color NormalFogColor;
	private bool NormalFogEnabled;
	private float NormalFogDistanceStart;
	private float NormalFogDistanceEnd;
	private float NormalFogDensity;
	private FogMode NormalFogMode;
	
	public Color UnderwaterFogColor;
	public float UnderwaterFogDistanceStart;
	public float UnderwaterFogDistanceEnd;
	public float UnderwaterFogDensity;
	
	// properties used by the Waterbasic script! DO NOT REMOVE
	public bool isUnderWater = false; // tells if the player is in the water
	public bool isCameraUnderWater = false;
	public LayerMask playerLayer; // player layer
	

	private Transform transform_; // cached transform object
	private bool playerInside = false; // set it to true if a collider fires in "OnTriggerEnter" event



    public bool requireCollider = false; // use a "true" value if you need a collider to determine whether the player has entered the water
	

	// Initialize some variables
	void Start () {
		transform_ = transform; // assign the object to a variable
		
		// Underwater
		NormalFogColor = RenderSettings.fogColor;
		NormalFogDistanceStart = RenderSettings.fogStartDistance;
		NormalFogDistanceEnd = RenderSettings.fogEndDistance;
		NormalFogDensity = RenderSettings.fogDensity;
		NormalFogEnabled = RenderSettings.fog;
		NormalFogMode = RenderSettings.fogMode;
		
		if(mc != null && mc.playerObject != null)
		{
			playerRigidbody = mc.playerObject.rigidbody;
			playerTransform = mc.playerObject.transform;
		}
		
		// Starting at -1 lets the first underwater clip play almost at once: with
		// minTimeBetweenSounds 1, -1 + 1 = 0 is less than any Time.time after startup.
		lastSoundTime = -1;
	}
	
	// Depending on player global position, position the player & camera below water
	void Update () {
		
		// The player may be assigned after Start, so this retries each frame. Nothing else runs
		// until a rigidbody is found.
		if(playerRigidbody == null) {
			if(mc != null) {
				if(mc.playerObject != null) {
					playerRigidbody = mc.playerObject.rigidbody;
					playerTransform = mc.playerObject.transform;
				}
			}
			return;
		}
		
	    // First the camera, we only want to control the camera when it's actually
	    // underwater or not the player.  If not underwater, just setup the fog to normal.
	    if ( (playerInside == false && requireCollider) || CameraTransform.position.y >= transform_.position.y)
		{
	        // Make sure its setup for normal.
			cameraAboveWater();
	    }
	    else
		{
			cameraUnderWater();
	    }
		
	    // Now the player, We need to know wether to use the collider or not.
	    if(requireCollider)
		{
			if (playerInside)
			{
				playerUnderWater();
			}
			else
			{
				playerAboveWater();
			}
	    }
	    else // Otherwise let global position decide to apply effects.
		{
			// The 0.5 gap keeps the player from toggling at the surface. With water at y 10, it
			// goes under below 10 and out only above 10.5; in between the state is kept.
			if (playerTransform.position.y < transform_.position.y)
			{
				playerUnderWater();
			}
			else if (playerTransform.position.y > transform_.position.y+0.5f)
			{
				playerAboveWater();
			}
		}
		
	}
	
	void cameraSwitchToAboveWater()
	{
        // Switch the camera to normal, and don't allow it to change anymore
		// This should remain untouched for the rest of the frame, because we
		// either update it here or update it in cameraSwitchToUnderWater()
		// Only one of these two functions can update, so the rest of the frame
		// the camera is controlled from here.
		
		// Plus, we need it to be not also controlled later on in the next frame.
		
		isCameraUnderWater = false;

        // Music pitch and volume are reset to 1, not to whatever they were before going under.
        RenderSettings.fogColor = NormalFogColor;
		RenderSettings.fogStartDistance = NormalFogDistanceStart;
		RenderSettings.fogEndDistance = NormalFogDistanceEnd;
		RenderSettings.fogDensity = NormalFogDensity;
		RenderSettings.fog = NormalFogEnabled;
		RenderSettings.fogMode = NormalFogMode;
		
		if(DJAudioSource != null) {
			DJAudioSource.pitch = 1.0f;
			DJAudioSource.volume = 1.0f;
		}
		SoundManager.SetPitch( 1.0f );
	}
	
	void cameraSwitchToUnderWater()
	{
        // Turn up the underwater fog, and don't allow the Camera to change anymore
		// Again, this function should set the Camera for the entire time that
		// this script is allowed to run in a single frame, cameraSwitchToAboveWater()
		// will not run because we're in underwater fog, therefore the camera is 
		// locked here automatically.
		
		isCameraUnderWater = true;
		
		RenderSettings.fogColor = UnderwaterFogColor;
		RenderSettings.fogStartDistance = UnderwaterFogDistanceStart;
		RenderSettings.fogEndDistance = UnderwaterFogDistanceEnd;
		RenderSettings.fogDensity = UnderwaterFogDensity;
		RenderSettings.fog = true; // have to turn fog on otherwise it doesnt look underwater
		RenderSettings.fogMode = FogMode.Linear; // change the mode to the linear mode
		
		if(emitter != null)
			emitter.emit = false;
		
		// Both pitch and volume are lowered to muffle the music underwater, and the above-water
		// switch resets both.
		SoundManager.SetPitch( 0.85f );
		if(DJAudioSource != null) {
			DJAudioSource.pitch = 0.85f;
			DJAudioSource.volume = 0.35f;
		}
	}
	
	// Calls cameraSwitchToAboveWater
	void cameraAboveWater()
	{
		// Switching only on a change writes RenderSettings and audio once per crossing instead of
		// every frame.
		if(isCameraUnderWater)
			cameraSwitchToAboveWater();
	}
	
	// Calls cameraSwitchToUnderWater
	void cameraUnderWater()
	{
		if(!isCameraUnderWater)
			cameraSwitchToUnderWater();
	}
	
	void playerUnderWater()
	{
		if(!isUnderWater)
		{
			// additional change to play splash sound
			
			if(emitter != null) {
				emitter.transform.position = playerTransform.position ;
				emitter.emit = true ; // start the splash
			}
			
			// The splash plays at this object's position, not at the player's.
			SoundManager.PlayCappedSFX(splashClip, GAMESounds.CAPPED_ID, SoundManager.Instance.volumeSFX, SoundManager.Instance.pitchSFX, transform.position);
			
			isUnderWater = true;
			
			if(makePlayerGrounded)
				MoveState.Instance.isGrounded = true;
		}
		
		// To make sure Player "Climb State" returns to "Normal State" when it enters the ship
		if(MoveState.Instance.currentMoveState != MoveState.moveState.Climb)
			playerRigidbody.AddForce(Vector3.up*playerRigidbody.mass*WaterForce*Time.deltaTime);
		
		// With minTimeBetweenSounds 1, at most one underwater clip starts per second while
		// submerged.
		if (lastSoundTime + minTimeBetweenSounds < Time.time) {
			lastSoundTime = Time.time;
			
			if(underWaterClips != null && underWaterClips.Count > 0) {
				AudioClip selectedUnderWaterClip = underWaterClips [Random.Range (0, underWaterClips.Count)];
				SoundManager.PlayCappedSFX(selectedUnderWaterClip, GAMESounds.CAPPED_ID, SoundManager.Instance.volumeSFX, SoundManager.Instance.pitchSFX, transform.position);
			}
		}
	}
	
	void playerAboveWater()
	{
		if(isUnderWater)
		{
			if(emitter != null)
				emitter.emit = false;
			
			isUnderWater = false;
			
			if(makePlayerGrounded)
				MoveState.Instance.isGrounded = false;
		}
	}
	
	public void OnTriggerEnter(Collider col)
	{
		int objLayer = col.gameObject.layer;
		// This is a layer bitmask test. A collider on layer 8 gives 1 << 8 = 256 and counts only
		// if that bit is set in playerLayer.
		if( (((1 << objLayer) & playerLayer.value) != 0) )
		{
			playerInside = true;
		}
	}
	
	public void OnTriggerExit(Collider col)
	{
		int objLayer = col.gameObject.layer;
		if( (((1 << objLayer) & playerLayer.value) != 0) )
		{
			playerInside = false;
		}
	}
}
