using UnityEngine;

/// <summary>
/// Used to Barf a hair ball
/// </summary>
public class Barf : Action
{
	/// <summary>
	/// m_transform must have a child named "BarfPoint". Transform.Find returns null otherwise, and
	/// Run throws when it reads the position.
	/// </summary>
	private Transform m_transform;
	private bool m_hairball = true; // Tells the script if the cat has a hair ball or not

	/// <summary>
	/// Initializes a new instance of the <see cref="Barf"/> class.
	/// </summary>
	/// <param name="l_name">L_name.</param>
	/// <param name="l_transform">L_transform.</param>
	public Barf( string l_name, Transform l_transform )
		: base( l_name )
	{
		m_transform = l_transform;
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="Barf"/> class.
	/// </summary>
	/// <param name="l_name">L_name.</param>
	/// <param name="l_transform">L_transform.</param>
	/// <param name="l_timerDuration">L_timer duration.</param>
	public Barf( string l_name, Transform l_transform, float l_timerDuration )
		: base( l_name, l_timerDuration )
	{
		m_transform = l_transform;
	}

	/// <summary>
	/// Gets or sets a value indicating whether this <see cref="Barf"/> has a hair ball
	/// </summary>
	public bool HairBall
	{
		set { m_hairball = value; }
		get { return m_hairball; }
	}
	
	/// <summary>
	/// Checks the local conditions of the action to determine if it should run
	/// </summary>
	public override void Check()
	{
		// base.Check runs first so this can override its re-enable. While there is no hairball the
		// action stays disabled and the cooldown is held at zero, so it restarts from the full
		// duration once a hairball returns.
		base.Check();

		if( !m_hairball )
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
			if( m_hairball )
			{
				// Spawn barf in front of mouth
				GameObject.Instantiate( m_world.m_barfObject, m_transform.Find( "BarfPoint" ).position, Quaternion.identity );

				// Remove hairball
				m_hairball = false;
			}
		}

		// Called after the spawn so the trigger fires and m_active is cleared whether or not a
		// hairball was spawned.
		base.Run( l_animator );
	}
}
