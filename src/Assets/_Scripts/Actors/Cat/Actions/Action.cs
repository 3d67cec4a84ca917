/*
 * Input and cooldown logic shared by the cat's actions. Check runs each Update: a button press
 * with the action's name sets m_active and starts the cooldown. Run, called in FixedUpdate, uses
 * m_active to fire one animator trigger and one world notification.
 */
using UnityEngine;

public class Action
{
	public World m_world;
	public Cat m_cat;
	public string m_actionName = "Action";
	public float m_timerDuration = 1.0f;
	public bool m_enabled = true;
	public bool m_hasTimer = false;
	public float m_currentTimer = 0.0f;
	protected bool m_active = false;

	public Action( string l_name )
	{
		m_actionName = l_name;
	}

	public Action( string l_name, float l_timerDuration )
	{
		m_actionName = l_name;
		m_hasTimer = true;
		m_timerDuration = l_timerDuration;
	}

	public virtual void Check()
	{
		if( m_hasTimer )
		{
			// While on cooldown, presses are ignored and frame time accumulates. With a 5.0
			// duration, the action re-enables after about 5 seconds.
			if( !m_enabled )
			{
				m_currentTimer += Time.deltaTime;

				if( m_currentTimer >= m_timerDuration )
				{
					m_currentTimer = 0.0f;
					m_enabled = true;
				}
			}
			else if( Input.GetButtonDown( m_actionName ) )
			{
				m_enabled = false;
				m_active = true;
			}
		}
		else if( Input.GetButtonDown( m_actionName ) )
		{
			m_enabled = false;
			m_active = true;
		}
	}

	public virtual void Run( Animator l_animator )
	{
		if( m_active )
		{
			l_animator.SetTrigger( m_actionName );
			// Clearing m_active means one press gives one trigger and one notification.
			m_active = false;
			m_world.ActionNotification( m_actionName );
		}
	}
}
