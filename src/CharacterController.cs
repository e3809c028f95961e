/*
 * Moves the 2D player character. FixedUpdate reads HMove, flips the sprite to face the move
 * direction, checks for ground with a row of downward raycasts and translates the body, more
 * slowly in the air. Jump starts an impulse coroutine that keeps adding upward speed while the
 * button stays held, and a press while airborne restarts it as a double jump. Landing is detected
 * in IsGrounded, which clears the jump flags. Die turns off input and plays the death animation,
 * and Reset restores every flag at a spawn point.
 */
using System.Collections;
using UnityEngine;

public class CharacterController : MonoBehaviour {

	private bool isGrounded = false;

    public CapsuleCollider2D capsuleColl2D;
    public Rigidbody2D rigidbody2d;
	public float movSpeed;
    public Animator anim;

	[Header("Grounded")]
	public float raycastLength;
	public int raycastQuantity;
	public int distanceBetweenGroundRays;//en pixeles

	[Header ("Jump")]
	public float maxJumpForce = 25f;
	public float jumpForce = 120f;
	public float JumpTime = 1f;
	/// <summary>
	/// Share of movSpeed kept while airborne: at 0.65 and a movSpeed of 10, air movement is 6.5
	/// units per second.
	/// </summary>
	public float JumpXVelFactor = 0.65f;
	private bool doubleJumping = false;
	private bool jumping = false;
	private float skinWidth = 0.02f;

	[HideInInspector]
	public bool PressingJumpButton = false;
	[HideInInspector]
	public float HMove;

	[HideInInspector]
	public BaseInteractuableObject interactuableObject;

	public bool IsJumping { get { return jumping; } }

	public bool IsAlive = true;
	private bool IsJumpingAnim = false;

    private void Awake()
    {
        anim.Rebind();
    }

    void FixedUpdate() {
		Vector2 movementV = new Vector2 (HMove, 0f);

		// Flips only when the move direction opposes the current facing, so zero input keeps the
		// last facing, and the y scale is forced back to 1.
		if (movementV.x < 0 && anim.transform.localScale.x > 0 || movementV.x > 0 && anim.transform.localScale.x < 0)
			anim.transform.localScale = new Vector3 (anim.transform.localScale.x * -1f, 1f, 1f);

		// Grounded state is refreshed once per physics step here, and Jump reads this cached value
		// rather than casting again.
		isGrounded = IsGrounded ();

		if (!isGrounded)
			transform.Translate (movementV * movSpeed * JumpXVelFactor * Time.fixedDeltaTime);
		else
			transform.Translate (movementV * movSpeed * Time.fixedDeltaTime);

		anim.SetFloat ("Movement", movementV.x);
	}

	//check if the character is on the ground
	public bool IsGrounded()
	{
		RaycastHit2D theHit;

		//Raycast colums	
		for (int i = 0; i < raycastQuantity; i++) {
			// The rays are spread distanceBetweenGroundRays pixels apart (100 to a unit, Unity's
			// default) and centred under the capsule.
			float offsetX = (i - (raycastQuantity - 1) * 0.5f) * distanceBetweenGroundRays / 100f;
			// With 3 rays 10 pixels apart, the offsets are -0.1, 0 and 0.1 units, and each ray
			// starts at the capsule's bottom edge.
			Vector3 origin = new Vector3 (transform.position.x + offsetX, capsuleColl2D.bounds.min.y, 0);
			Debug.DrawRay (origin, Vector3.down * raycastLength, Color.red);

			// Mask of every layer except layer 8, so colliders on that layer never count as
			// ground.
			int layerObstacles = ~(1 << 8);
			theHit = Physics2D.Raycast (origin, Vector2.down, raycastLength, layerObstacles);
			// Only a hit tagged Platforms counts as ground, and the first such ray also ends both
			// the jump and the double jump.
			if (theHit && theHit.collider.tag.Equals ("Platforms")) {
				if (doubleJumping) {
					doubleJumping = false;
					anim.SetBool ("IsDoubleJumping", doubleJumping);
				}
				if (jumping)
					jumping = false;
				return true;
			}
		}
		return false;
	}

	private void OnTriggerEnter2D(Collider2D col)
	{
		if (col.tag.Equals ("Interactuable"))
		{
			interactuableObject = col.gameObject.GetComponent<BaseInteractuableObject>();
		}
	}

	private void OnTriggerExit2D(Collider2D col)
	{
		if (col.tag.Equals ("Interactuable"))
		{
			interactuableObject = null;
		}
	}

	public void Action()
	{
		if (interactuableObject != null)
		{
			interactuableObject.Actionate ();
		}
	}

	public void Jump()
	{
		// A first jump needs the cached grounded flag, while one airborne press is allowed as a
		// double jump until the next landing.
		if (!jumping && isGrounded) {
			jumping = true;
			IsJumpingAnim = true;
            anim.SetBool ("IsJumping", IsJumpingAnim);
			// Started by name so that DoubleJump, Reset and Die can stop them by name.
			StartCoroutine ("JumpRoutine");
			StartCoroutine ("JumpAnim");
		}
		else if (!isGrounded && !doubleJumping)
		{
			DoubleJump ();
		}
	}

	public void DoubleJump()
	{
		doubleJumping = true;
        anim.SetBool ("IsDoubleJumping", doubleJumping);
		// Stopping the running JumpRoutine first keeps two routines from pushing velocity at once.
		StopCoroutine ("JumpRoutine");
		StartCoroutine ("JumpRoutine");
	}

	public IEnumerator JumpRoutine()
	{
		yield return new WaitForFixedUpdate ();

		// Vertical speed is zeroed before the impulse, so a double jump gives the same lift
		// whether the character is rising or falling.
		rigidbody2d.velocity = new Vector2 (HMove * movSpeed, 0);
		rigidbody2d.AddForce (Vector2.up * jumpForce, ForceMode2D.Impulse);

		float timer = 0;
		// Holding the button extends the jump by adding maxJumpForce times fixedDeltaTime each
		// step for at most JumpTime seconds: with 25 and a 0.02 s step that is 0.5 units per
		// second per step, for up to 50 steps.
		while (PressingJumpButton && JumpTime > timer)
		{
			yield return new WaitForFixedUpdate ();
			timer += Time.fixedDeltaTime;

			rigidbody2d.velocity = new Vector2 (HMove * movSpeed, rigidbody2d.velocity.y + maxJumpForce * Time.fixedDeltaTime);
		}
	}

	public IEnumerator JumpAnim()
	{
		// The jump animation flag is held for half a second no matter how long the jump itself
		// lasts.
		yield return new WaitForSeconds (0.5f);

		IsJumpingAnim = false;
        anim.SetBool ("IsJumping", IsJumpingAnim);
    }

    public void Reset(Vector3 pos)
    {
        // Running jump coroutines are cancelled before teleporting, so none can push the body
        // after the respawn.
        StopCoroutine("JumpRoutine");
        StopCoroutine("JumpAnim");
        rigidbody2d.velocity = Vector2.zero;
        transform.position = pos;
        // Rebind clears the animator's state, including the death pose, before Idle is played.
        anim.Rebind();
        anim.Play("Idle");
        IsAlive = true;

        PressingJumpButton = false;
        skinWidth = 0.02f;

        doubleJumping = false;
        anim.SetBool("IsDoubleJumping", doubleJumping);

        jumping = false;
        IsJumpingAnim = false;
        anim.SetBool("IsJumping", IsJumpingAnim);

        // Input is re-enabled last, once every other value is back at its start state.
        EnablePlayer(true);
    }

    public void EnablePlayer(bool enable)
    {
        rigidbody2d.velocity = Vector2.zero;
        // A disabled InputController no longer runs its Update, so HMove is cleared here or the
        // character would keep walking while input is off.
        HMove = 0;
        GetComponent<InputController>().enabled = enable;
    }

    public void Die()
    {
        IsAlive = false;

        EnablePlayer(false);
        // The level restart does not happen here but later, from OnDeadAnimationFinish.
        anim.SetTrigger("IsDead");
        StopCoroutine("JumpRoutine");

    }

    public void OnDeadAnimationFinish(){
        // Hands the whole respawn to GameController, which calls Reset on this character.
        GameController.Instance.RestartLevel();
    }

}
