/*
 * Holds a character's movement tuning as a serializable record with defaults. The uppercase fields
 * can be written directly. The underscore-prefixed properties clamp writes to run speed,
 * acceleration, jump speed and rotate speed into the CharacterClampedData bounds. Walk speed,
 * double jump, climb and the sphere-collider values have no clamped setter.
 */
using UnityEngine;

[System.Serializable]
public class WalkingStatsSerializable
{
	/// <summary>
	/// With no initializer this starts at 0, below minAcceleration, until it is set.
	/// </summary>
	public float ACCELERATION;
	
	public float WALK_SPEED = 2f;
	
	public float RUN_SPEED = 10f;
	
	public float JUMP_SPEED = 5f;
	
	public float ROTATE_SPEED = 3f;
	
	public float DOUBLE_JUMP_SPEED = 8f;	
	
	public bool canDoubleJump;
	
	public bool canClimb = true;
	
	public float CLIMB_SPEED = 3f;
	
	public bool isSphereColliderVertical;
	
	public float sphereColliderFrontUpDistance = 1f;
	
	public float sphereColliderRadius = 1f;
	
	public float sphereColliderRaycastDistance = 1f;
	
	public float _RUN_SPEED
	{
		get
		{
			return RUN_SPEED;
		}
		set
		{
			RUN_SPEED = Mathf.Clamp(value, CharacterClampedData.minRunSpeed, CharacterClampedData.maxRunSpeed);
		}
	}


	public float _ACCELERATION
	{
		get
		{
			return ACCELERATION;
		}
		set
		{
			ACCELERATION = Mathf.Clamp(value, CharacterClampedData.minAcceleration, CharacterClampedData.maxAcceleration);
		}
	}

	public float _JUMP_SPEED
	{
		get
		{
			return JUMP_SPEED;
		}
		set
		{
			// Example: setting 12 stores 10, and setting 1 stores 3.
			JUMP_SPEED = Mathf.Clamp(value, CharacterClampedData.minJumpSpeed, CharacterClampedData.maxJumpSpeed);
		}
	}

	public float _ROTATE_SPEED
	{
		get
		{
			return ROTATE_SPEED;
		}
		set
		{
			ROTATE_SPEED = Mathf.Clamp(value, CharacterClampedData.minRotateSpeed, CharacterClampedData.maxRotateSpeed);
		}
	}
}
