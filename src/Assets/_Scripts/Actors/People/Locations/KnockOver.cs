/*
 * Trigger zone for the KnockOver action. While the cat is inside and a KnockOver notification is
 * pending, it awards m_pointsAwarded and pushes m_objectToKnockOver with a force and a torque.
 * With m_runOnce set, this happens only the first time.
 */
using UnityEngine;

public class KnockOver : Location
{
	/// <summary>
	/// Must be assigned, since both branches of OnTriggerStay2D push it.
	/// </summary>
	public Rigidbody2D m_objectToKnockOver;
	/// <summary>
	/// By default the push is 100 along +x plus 15 of torque, applied in the single step that
	/// handles the notification.
	/// </summary>
	public Vector2 m_force = new Vector2( 100.0f, 0.0f );
	public float m_torque = 15.0f;

	public override void OnTriggerEnter2D( Collider2D other )
	{
		base.OnTriggerEnter2D( other );
	}

	public override void OnTriggerStay2D( Collider2D other )
	{
		base.OnTriggerStay2D( other );

		if( m_runOnce )
		{
			if( !m_ran )
			{
				if( m_actionAwaitingProcessing )
				{
					if( m_actionName == "KnockOver" )
					{
						if( other.gameObject == m_cat.gameObject )
						{
							// Clearing the flag before scoring keeps one notification from scoring
							// on every later stay event.
							m_actionAwaitingProcessing = false;
							m_cat.m_catiitudePoints += m_pointsAwarded;
							m_objectToKnockOver.AddForce( m_force );
							m_objectToKnockOver.AddTorque( m_torque );

							if( m_runOnce )
							{
								m_ran = true;
							}
						}
					}
				}
			}
		}
		else
		{
			if( m_actionAwaitingProcessing )
			{
				if( m_actionName == "KnockOver" )
				{
					if( other.gameObject == m_cat.gameObject )
					{
						m_actionAwaitingProcessing = false;
						m_cat.m_catiitudePoints += m_pointsAwarded;
						m_objectToKnockOver.AddForce( m_force );
						m_objectToKnockOver.AddTorque( m_torque );
					}
				}
			}
		}
	}

	private void SetIsKinematic()
	{
		m_objectToKnockOver.isKinematic = true;
	}
}
