/*
 * Keeps a 2D body's grounded flag and animator states from a physics overlap test, and turns a
 * horizontal move value and a jump flag into velocity and force, flipping the body to face its
 * motion. Move is called from outside, and its steering and jump depend on the m_Grounded value
 * left by the latest ground check.
 */
using UnityEngine;
using UnityEngine.Events;

public class CharacterController2D : MonoBehaviour
{
	[SerializeField] private bool m_AirControl = false;
	[SerializeField] private LayerMask m_WhatIsGround;
	[SerializeField] private Transform m_GroundCheck;
	[SerializeField] private Transform m_CeilingCheck;
	[Range(0, 800)] [SerializeField] private float m_JumpForce = 400f;
	[Range(0, .3f)] [SerializeField] private float m_MovementSmoothing = .05f;

	public Animator animator;

	const float k_GroundedRadius = .2f; 
	public bool m_Grounded;            
	const float k_CeilingRadius = .2f; 
	private Rigidbody2D m_Rigidbody2D;
	private bool m_FacingRight = true;  
	private Vector3 m_Velocity = Vector3.zero;



	[System.Serializable]
	public class BoolEvent : UnityEvent<bool> { }

	public UnityEvent OnLandEvent;

	private void Awake()
	{
		m_Rigidbody2D = GetComponent<Rigidbody2D>();

		if (OnLandEvent == null)
			OnLandEvent = new UnityEvent();
	}

	private void FixedUpdate()
	{
		// Grounded is cleared first and set again only if the circle finds ground, so walking off
		// a ledge turns it off on the next step.
		bool wasGrounded = m_Grounded;
		m_Grounded = false;
		animator.SetBool("Grounded", false);

		Collider2D[] colliders = Physics2D.OverlapCircleAll(m_GroundCheck.position, k_GroundedRadius, m_WhatIsGround);
		for (int i = 0; i < colliders.Length; i++)
		{
			// Skips this body's own collider; OnLandEvent fires only on the step where grounded
			// goes from false to true.
			if (colliders[i].gameObject != gameObject)
			{
				animator.SetBool("Grounded", true);
				m_Grounded = true;
				if (!wasGrounded)
					OnLandEvent.Invoke();
                animator.SetBool("Pressed Dash", false);
            }
		}
	}

	public void Move(float move, bool jump)
	{


		if (m_Grounded || m_AirControl)
		{
			Vector3 targetVelocity = new Vector2(move * 10f, m_Rigidbody2D.velocity.y);
			// SmoothDamp eases horizontal speed toward move × 10 while keeping the vertical speed;
			// m_Velocity carries its rate between calls.
			m_Rigidbody2D.velocity = Vector3.SmoothDamp(m_Rigidbody2D.velocity, targetVelocity, ref m_Velocity, m_MovementSmoothing);


			if (move > 0 && !m_FacingRight)
			{
				// ... flip the player.
				Flip();
			}
			// Otherwise if the input is moving the player left and the player is facing right...
			else if (move < 0 && m_FacingRight)
			{
				// ... flip the player.
				Flip();
			}
            if(Input.GetButton("Horizontal"))
            {
                animator.SetBool("Running", true);
            }
            if (!Input.GetButton("Horizontal"))
            {
                animator.SetBool("Running", false);
            }
		}
		// If the player should jump...
		if (m_Grounded & jump)
		{
			// Add a vertical force to the player.
			m_Grounded = false;
			// Because grounded is cleared before the force is added, a second Move in the same
			// step can't add another jump.
			animator.SetBool("Grounded", false);

			m_Rigidbody2D.AddForce(new Vector2(0f, m_JumpForce));
		}
	}


	private void Flip()
	{
		// Switch the way the player is labelled as facing.
		m_FacingRight = !m_FacingRight;

		// Rotating 180 degrees around y mirrors the sprite and its children.
		transform.Rotate(0f, 180f, 0f);
	}
}
