/*
 * Drives a player object handed in by setPlayerObject. move and endMove set a stick direction that
 * Update turns each frame into motion along the object's own forward and right axes, and they
 * publish isMoving on the shared MoveState. turn yaws the object, jump pushes its rigidbody up
 * only while MoveState reports it grounded, and attack plays an animation. Until setPlayerObject
 * has run, Update, turn and jump leave the object alone, and animations are skipped while there is
 * no AnimationManager.
 */
using UnityEngine;

/// <summary>
/// Moves the player's object: walks it along the stick's direction relative to where it faces,
/// turns it, makes it jump and attack, with its animations.
/// </summary>
public class MovementController : MonoBehaviour
{
	public GameObject playerObject;
	public float speed;
	public float turnSpeed;
	public float jumpForce;

	private AnimationManager animationManager;
	private Vector2 direction;

	public void setPlayerObject(GameObject player)
	{
		playerObject = player;
		animationManager = player.GetComponent<AnimationManager>();
	}

	public void move(Vector2 moveDirection)
	{
		direction = moveDirection;
		MoveState.Instance.isMoving = direction != Vector2.zero;
	}

	public void endMove(Vector2 moveDirection)
	{
		direction = Vector2.zero;
		MoveState.Instance.isMoving = false;
		if (animationManager != null)
		{
			animationManager.playIdleAnimation();
		}
	}

	public void turn(Vector2 delta)
	{
		if (playerObject != null)
		{
			playerObject.transform.Rotate(0f, delta.x * turnSpeed, 0f);
		}
	}

	public void jump()
	{
		if (playerObject == null || !MoveState.Instance.isGrounded)
		{
			return;
		}
		playerObject.rigidbody.AddForce(Vector3.up * jumpForce);
		if (animationManager != null)
		{
			animationManager.playJumpAnimation();
		}
	}

	public void attack()
	{
		if (animationManager != null)
		{
			animationManager.playAttackAnimation();
		}
	}

	void Update()
	{
		if (playerObject == null || direction == Vector2.zero)
		{
			return;
		}
		Transform player = playerObject.transform;
		// direction is not normalised: y scales forward and x sideways, so a stick at (0.5, 0)
		// moves right at half speed and (1, 1) moves diagonally at about 1.41 times speed.
		player.position += (player.forward * direction.y + player.right * direction.x) * speed * Time.deltaTime;
		if (animationManager != null)
		{
			// The animation gets the current speed and the full speed; with magnitude 0.5 and
			// speed 4 these are 2 and 4.
			animationManager.playWalkAnimation(direction.magnitude * speed, speed);
		}
	}
}
