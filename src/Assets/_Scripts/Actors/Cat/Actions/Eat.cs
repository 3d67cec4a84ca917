using UnityEngine;

/// <summary>
/// Used to Eat; an EatLocation fills the cat again
/// </summary>
public class Eat : Action
{
	/// <summary>
	/// Initializes a new instance of the <see cref="Eat"/> class.
	/// </summary>
	/// <param name="l_name">L_name.</param>
	/// <param name="l_timerDuration">L_timer duration.</param>
	public Eat( string l_name, float l_timerDuration )
		: base( l_name, l_timerDuration )
	{
	}
}
