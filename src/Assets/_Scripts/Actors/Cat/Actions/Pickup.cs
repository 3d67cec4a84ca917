/*
 * Cat action that behaves like the base Action. Check defers to it, and Run fires the trigger and
 * notifies the world once per press.
 */
using UnityEngine;

public class Pickup : Action
{
	public Pickup( string l_name, Transform l_transform )
		: base( l_name )
	{
	}

	public Pickup( string l_name, Transform l_transform, float l_timerDuration )
		: base( l_name, l_timerDuration )
	{
	}

	public override void Check()
	{
		base.Check();
	}

	public override void Run( Animator l_animator )
	{
		if( m_active )
		{
			l_animator.SetTrigger( m_actionName );

			m_active = false;
			m_world.ActionNotification( m_actionName );
		}
	}
}
