/*
 * Awards m_pointsAwarded when a Sleep notification is pending while the cat stands in the zone.
 * With m_runOnce set, it scores only once, then m_ran blocks it.
 */
using UnityEngine;

public class SleepLocation : Location
{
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
					if( m_actionName == "Sleep" )
					{
						if( other.gameObject == m_cat.gameObject )
						{
							m_actionAwaitingProcessing = false;
							m_cat.m_catiitudePoints += m_pointsAwarded;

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
			// Each new Sleep notification scores again here. For example, two sleeps worth 1 point
			// each give 2 points.
			if( m_actionAwaitingProcessing )
			{
				if( m_actionName == "Sleep" )
				{
					if( other.gameObject == m_cat.gameObject )
					{
						m_actionAwaitingProcessing = false;
						m_cat.m_catiitudePoints += m_pointsAwarded;
					}
				}
			}
		}
	}
}
