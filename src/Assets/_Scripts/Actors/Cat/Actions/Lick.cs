using UnityEngine;

/// <summary>
/// Used to Lick, which gives the cat its hair ball back
/// </summary>
public class Lick : Action
{
	/// <summary>
	/// Initializes a new instance of the <see cref="Lick"/> class.
	/// </summary>
	/// <param name="l_name">L_name.</param>
	/// <param name="l_timerDuration">L_timer duration.</param>
	public Lick( string l_name, float l_timerDuration )
		: base( l_name, l_timerDuration )
	{
	}

	/// <summary>
	/// Runs the action
	/// </summary>
	/// <param name="l_animator">L_animator.</param>
	public override void Run( Animator l_animator )
	{
		if( m_active )
		{
			// Get a new hair ball
			( ( Barf )m_cat.GetAction( "Barf" ) ).HairBall = true;
		}

		base.Run( l_animator );
	}
}
