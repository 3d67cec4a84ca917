/*
 * Trigger zone that marks the cat's Poop action full once an Eat notification is pending and the
 * cat is inside. With m_runOnce set, this happens only once.
 */
using UnityEngine;

public class EatLocation : Location
{
	public override void OnTriggerEnter2D( Collider2D other )
	{
		base.OnTriggerEnter2D( other );
	}

	public override void OnTriggerStay2D( Collider2D other )
	{
		if( m_runOnce )
		{
			if( !m_ran )
			{
				if( m_actionAwaitingProcessing )
				{
					if( m_actionName == "Eat" )
					{
						if( other.gameObject == m_cat.gameObject )
						{
							// Clearing the pending flag first means each Eat notification is
							// handled only once, even though stay events repeat every physics
							// step.
							m_actionAwaitingProcessing = false;
							( ( Poop )m_cat.GetAction( "Poop" ) ).Full = true;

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
				if( m_actionName == "Eat" )
				{
					if( other.gameObject == m_cat.gameObject )
					{
						m_actionAwaitingProcessing = false;
						( ( Poop )m_cat.GetAction( "Poop" ) ).Full = true;
					}
				}
			}
		}
	}
}
