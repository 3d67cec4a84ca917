using UnityEngine;

/// <summary>
/// Handles the cat's Poop action
/// </summary>
public class Poop : Action
{
	/// <summary>
	/// m_transform must have a child named "PoopPoint". Transform.Find returns null otherwise, and
	/// Run throws when it reads the position.
	/// </summary>
	private Transform m_transform;
	private bool m_full = true; // Store poop in the cat??
	
	/// <summary>
	/// Initializes a new instance of the <see cref="Poop"/> class.
	/// </summary>
	/// <param name="l_name">L_name.</param>
	/// <param name="l_transform">L_transform.</param>
	public Poop( string l_name, Transform l_transform )
		: base( l_name )
	{
		m_transform = l_transform;
	}
	
	/// <summary>
	/// Initializes a new instance of the <see cref="Poop"/> class.
	/// </summary>
	/// <param name="l_name">L_name.</param>
	/// <param name="l_transform">L_transform.</param>
	/// <param name="l_timerDuration">L_timer duration.</param>
	public Poop( string l_name, Transform l_transform, float l_timerDuration )
		: base( l_name, l_timerDuration )
	{
		m_transform = l_transform;
	}
	
	/// <summary>
	/// Gets or sets a value indicating whether this <see cref="Poop"/> is full
	/// </summary>
	public bool Full
	{
		set { m_full = value; }
		get { return m_full; }
	}
	
	/// <summary>
	/// Checks the local conditions of the action to determine if it should run
	/// </summary>
	public override void Check()
	{
		// base.Check runs first so this can override its re-enable. While empty, the action stays
		// disabled and its cooldown is held at zero until something sets Full again.
		base.Check();
		
		if( !m_full )
		{
			m_enabled = false;
			// Reset timer
			m_currentTimer = 0.0f;
		}
	}

	/// <summary>
	/// Runs the action
	/// </summary>
	/// <param name="l_animator">L_animator.</param>
	public override void Run( Animator l_animator )
	{
		if( m_active )
		{
			if( m_full )
			{
				// Spawn poop in front of butt
				GameObject.Instantiate( m_world.m_poopObject, m_transform.Find( "PoopPoint" ).position, Quaternion.identity );

				// Become empty
				m_full = false;
			}
		}

		// Called after the spawn so the trigger fires and m_active is cleared whether or not poop
		// was spawned.
		base.Run( l_animator );
	}
}
