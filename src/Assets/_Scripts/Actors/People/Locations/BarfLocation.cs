using UnityEngine;

/// <summary>
/// Handles the cat's barfing location mechanics
/// </summary>
public class BarfLocation : Location
{
	/// <summary>
	/// Raises the trigger enter2 d event
	/// </summary>
	/// <param name="other">Other.</param>
	public override void OnTriggerEnter2D( Collider2D other )
	{
		base.OnTriggerEnter2D( other );

		// In run-once mode only the first barf scores. Otherwise every barf entering the trigger
		// awards m_pointsAwarded and hides the icon.
		if( m_runOnce )
		{
			if( !m_ran )
			{
				// Checks the entering object's tag, so the barf itself must reach the zone, not
				// the cat.
				if( other.gameObject.tag == "Barf" )
				{
					m_cat.m_catiitudePoints += m_pointsAwarded;

					Color temp = m_renderer.color;
					temp.a = 0.0f;
					m_renderer.color = temp;

					if( m_runOnce )
					{
						m_ran = true;
					}
				}
			}
		}
		else
		{
			if( other.gameObject.tag == "Barf" )
			{
				m_cat.m_catiitudePoints += m_pointsAwarded;

				Color temp = m_renderer.color;
				temp.a = 0.0f;
				m_renderer.color = temp;
			}
		}
	}

	/// <summary>
	/// Raises the trigger stay2 d event
	/// </summary>
	/// <param name="other">Other.</param>
	public override void OnTriggerStay2D( Collider2D other )
	{
		base.OnTriggerStay2D( other );
	}
}
