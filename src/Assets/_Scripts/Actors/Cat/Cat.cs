using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Player-controlled cat. It reads input and action presses in Update and applies forces and
/// actions in FixedUpdate.
/// </summary>
public class Cat : MonoBehaviour
{
	public int m_catiitudePoints;
	public bool m_grounded = false;
	private bool m_jumping = false;

	public float m_maxSpeed = 1.0f;
	public float m_movementSpeed = 365.0f;
	public float m_jumpForce = 300.0f;
	public BoxCollider2D m_collider;

	private World m_world;
	private Animator m_animator;
	private Transform m_groundCheck;
	private GameObject m_actionBar;
	private bool m_facingRight = true;

	/// <summary>
	/// Keys match action names, which are also input button names, animator triggers and the suffix
	/// of the "Action_" icons in the action bar.
	/// </summary>
	public Dictionary<string, Action> m_actions = new Dictionary<string, Action>();

	private void Awake()
	{
		// World reference
		m_world = GameObject.FindGameObjectWithTag( "_World" ).GetComponent<World>();

		// Setting up references.
		m_animator = GetComponent<Animator>();
		m_collider = GetComponent<BoxCollider2D>();
		m_groundCheck = transform.Find( "Grounded" ).transform;
		m_actionBar = GameObject.Find( "ActionBar" );

		// Dictionary.Add throws on a duplicate key. Barf and Poop get 5 s cooldowns, the others 1
		// s.
		m_actions.Add( "Barf", new Barf( "Barf", transform, 5.0f ) );
		m_actions.Add( "Poop", new Poop( "Poop", transform, 5.0f ) );
		
		m_actions.Add( "Attack", new Action( "Attack", 1.0f ) );
		m_actions.Add( "Eat", new Eat( "Eat", 1.0f ) );
		m_actions.Add( "Bite", new Action( "Bite", 1.0f ) );
		m_actions.Add( "Hiss", new Action( "Hiss", 1.0f ) );
		m_actions.Add( "Stare", new Action( "Stare", 1.0f ) );
		m_actions.Add( "KnockOver", new Action( "KnockOver", 1.0f ) );
		m_actions.Add( "Sit", new Action( "Sit", 1.0f ) );
		m_actions.Add( "Ignore", new Action( "Ignore", 1.0f ) );
		m_actions.Add( "Sleep", new Action( "Sleep", 1.0f ) );
		m_actions.Add( "Lick", new Lick( "Lick", 1.0f ) );

		// World and cat references are assigned only after construction, so an Action constructor
		// must not use them.
		foreach( KeyValuePair<string, Action> entry in m_actions )
		{
			entry.Value.m_world = m_world;
			entry.Value.m_cat = this;
		}
	}
	
	private void Update()
	{
		// The cat is grounded if a linecast to the groundcheck position hits anything on the ground layer.
		m_grounded = Physics2D.Linecast(transform.position, m_groundCheck.position, 1 << LayerMask.NameToLayer("Ground"));
		
		// A positive Jump axis jumps and a negative one drops down. In both cases obstacles are
		// restored 0.6 s later. The jump force waits for FixedUpdate through m_jumping.
		if (Input.GetAxis("Jump") > 0 && m_grounded)
		{
			m_jumping = true;
			DisableObstaclesAbove();
			Invoke( "EnableObstacles", 0.6f );
		}

		if (Input.GetAxis("Jump") < 0 && m_grounded)
		{
			DisableObstaclesBelow();
			Invoke( "EnableObstacles", 0.6f );
		}

		// Check must run in Update because GetButtonDown is true only during the frame of the
		// press. FixedUpdate later consumes m_active in Run.
		foreach( KeyValuePair<string, Action> entry in m_actions )
		{
			entry.Value.Check();
		}
		
		m_animator.SetBool( "Grounded", m_grounded );
		
		UpdateActionBar();
	}
	
	private void FixedUpdate()
	{
		// Cache the horizontal input.
		float h = Input.GetAxis("Move");
		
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

		foreach( KeyValuePair<string, Action> entry in m_actions )
		{
			entry.Value.Run( m_animator );
		}
		
		if (m_jumping)
		{
			m_animator.SetTrigger("Jump");
			rigidbody2D.AddForce( Vector2.up * m_jumpForce );
			m_jumping = false;
		}
	}

	/// <summary>
	/// Returns null for unknown names. Callers that cast the result must use a registered key.
	/// </summary>
	public Action GetAction( string name )
	{
		if( m_actions.ContainsKey( name ) )
		{
			return m_actions[name];
		}

		return null;
	}
	
	// Flip the player
	private void Flip()
	{
		// Switch the way the player is labelled as facing.
		m_facingRight = !m_facingRight;
		
		// Multiply the player's x local scale by -1.
		Vector3 theScale = transform.localScale;
		// Negating x scale mirrors the children too, so BarfPoint and PoopPoint follow the facing.
		theScale.x *= -1;
		transform.localScale = theScale;
	}

	private void UpdateActionBar()
	{
		foreach( KeyValuePair<string, Action> entry in m_actions )
		{
			// Bar icons without a matching child are skipped. A timed icon must have a
			// "DisabledTexture" child with a SpriteRenderer.
			Transform actionIcon = m_actionBar.transform.Find( "Action_" + entry.Key );

			if( actionIcon != null )
			{
				Action action = entry.Value;

				if( action.m_hasTimer )
				{
					Transform disabledTexture = actionIcon.Find( "DisabledTexture" );

					if( !action.m_enabled )
					{
						disabledTexture.GetComponent<SpriteRenderer>().enabled = true;
						// The overlay height is 1 - elapsed / duration. For example, 2.5 s into a
						// 5 s cooldown gives 0.5, shrinking to 0 as the action re-enables.
						disabledTexture.localScale = new Vector3( disabledTexture.localScale.x, 1.0f - ( action.m_currentTimer / action.m_timerDuration ), disabledTexture.localScale.z );
					}
					else
					{
						disabledTexture.GetComponent<SpriteRenderer>().enabled = false;
					}
				}
			}
		}
	}

	private void DisableObstaclesAbove()
	{
		m_world.DisableObstaclesAbove();
	}

	private void DisableObstaclesBelow()
	{
		m_world.DisableObstaclesBelow();
	}
	
	private void EnableObstacles()
	{
		m_world.EnableObstacles();
	}

	private void OnGUI()
	{
		GUIUtils.DrawText( "Catiitude Points: " + m_catiitudePoints + "/" + m_world.m_totalPoints, 10.0f, 10.0f, m_world.m_catiitudePointsStyle, false, true, 1, Color.black );
	}
}
