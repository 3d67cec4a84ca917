using UnityEngine;
using System.Collections;

/// <summary>
/// Wandering NPC. It moves with the same force and speed-cap logic as the cat, driven by a random
/// speed instead of input.
/// </summary>
public class Person : MonoBehaviour
{
	public float m_maxSpeed = 1.0f;
	public float m_movementSpeed = 365.0f;
	public float m_stateChangeTime = 10.0f;
	public int m_value;
	private World m_world;
	private Animator m_animator;
	private SpriteRenderer m_renderer;
	private Transform m_catTransform;
	/// <summary>
	/// Starts false, so a positive m_speed flips the sprite on the first physics step.
	/// </summary>
	private bool m_facingRight = false;
	private float m_speed = 0.0f;

	private void Awake()
	{
		// World reference
		m_world = GameObject.FindGameObjectWithTag( "_World" ).GetComponent<World>();

		// Setting up references.
		m_animator = GetComponent<Animator>();
		m_renderer = GetComponent<SpriteRenderer>();
		m_catTransform = GameObject.FindGameObjectWithTag( "Cat" ).transform;
	}

	private void Start()
	{
		StartCoroutine( "ChangeState" );
	}
	
	private void Update()
	{
		// Sorting order switches on the cat's height, with a threshold of y = -0.4.
		if( m_catTransform.position.y > -0.4 )
		{
			m_renderer.sortingOrder = 5;
		}
		else
		{
			m_renderer.sortingOrder = 2;
		}
	}

	/// <summary>
	/// Change the state of the NPC
	/// </summary>
	/// <returns>Time required for method to end and re-evaluate</returns>
	private IEnumerator ChangeState()
	{
        while (true)
        {
            // Random.Range with ints excludes the max, giving 0..19. Values 14-19 move left, 0-6
            // move right and 7-13 stand still.
            m_value = Random.Range(0, 20);

            if (m_value > 13)
            {
                m_speed = -0.5f;
            }
            else if (m_value < 7)
            {
                m_speed = 0.5f;
            }
            else
            {
                m_speed = 0.0f;
            }

            // Loops for the object's lifetime, picking a new state every m_stateChangeTime
            // seconds.
            yield return new WaitForSeconds(m_stateChangeTime);
        }
	}
	
	private void FixedUpdate()
	{
		// Cache the horizontal input.
		float h = m_speed;
		
		// The Speed animator parameter is set to the absolute value of the horizontal input.
		m_animator.SetFloat( "Speed", Mathf.Abs(h) );
		
		// If the player is changing direction (h has a different sign to velocity.x) or hasn't reached maxSpeed yet...
		if (h * rigidbody2D.velocity.x < m_maxSpeed)
		    rigidbody2D.AddForce( Vector2.right * h * m_movementSpeed );
		
		// If the player's horizontal velocity is greater than the maxSpeed...
		if (Mathf.Abs( rigidbody2D.velocity.x ) > m_maxSpeed)
		    // ... set the player's velocity to the maxSpeed in the x axis.
		    rigidbody2D.velocity = new Vector2(Mathf.Sign( rigidbody2D.velocity.x ) * m_maxSpeed, rigidbody2D.velocity.y);
		
		// If the input is moving the player right and the player is facing left...
		if (h > 0 && !m_facingRight)
		    // ... flip the player.
		    Flip();
		// Otherwise if the input is moving the player left and the player is facing right...
		else if (h < 0 && m_facingRight)
		    // ... flip the player.
		    Flip();
	}

	// Flip the player
	private void Flip()
	{
		// Switch the way the player is labelled as facing.
		m_facingRight = !m_facingRight;
		
		// Multiply the player's x local scale by -1.
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
	}
}
