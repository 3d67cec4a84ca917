using UnityEngine;
using System.Collections;

/// <summary>
/// Base trigger zone. The icon fades in when the cat enters and out when it leaves. Subclasses
/// react to the action name stored by ActionNotification.
/// </summary>
public class Location : MonoBehaviour
{
	public int m_pointsAwarded = 1;
	public bool m_runOnce = false;
	public bool m_ran = false;

	private World m_world;
	protected Cat m_cat;
	protected string m_actionName;
	protected bool m_actionAwaitingProcessing = false;
	protected SpriteRenderer m_renderer;

	private void Awake()
	{
		// Needs a child "Icon" with a SpriteRenderer, plus objects tagged "_World" and "Cat".
		m_renderer = transform.Find( "Icon" ).GetComponent<SpriteRenderer>();
		m_world = GameObject.FindGameObjectWithTag( "_World" ).GetComponent<World>();
		m_cat = GameObject.FindGameObjectWithTag( "Cat" ).GetComponent<Cat>();
	}

	private void Update()
	{
	}

	/// <summary>
	/// Raises if the trigger enter2 d event
	/// </summary>
	/// <param name="other">Other.</param>
	public virtual void OnTriggerEnter2D( Collider2D other )
	{
		// Once m_ran is set, any enter hides the icon instead of fading it in.
		if( !m_ran )
		{
			if( other.gameObject.tag == "Cat" )
			{
				StartCoroutine( "FadeInIcon" );
			}
		}
		else
		{
			Color temp = m_renderer.color;
			temp.a = 0.0f;
			m_renderer.color = temp;
		}
	}

	/// <summary>
	/// Raises the trigger stay2 d event
	/// </summary>
	/// <param name="other">Other.</param>
	public virtual void OnTriggerStay2D( Collider2D other )
	{
	}

	/// <summary>
	/// Raises the trigger exit2 d event
	/// </summary>
	/// <param name="other">Other.</param>
	public virtual void OnTriggerExit2D( Collider2D other )
	{
		if( !m_ran )
		{
			if( other.gameObject.tag == "Cat" )
			{
				StartCoroutine( "FadeOutIcon" );
			}
		}
		else
		{
			Color temp = m_renderer.color;
			temp.a = 0.0f;
			m_renderer.color = temp;
		}
	}

	/// <summary>
	/// Fades the icon in over time
	/// </summary>
	/// <returns>The icon.</returns>
	private IEnumerator FadeInIcon()
	{
		// Steps by 0.1 per frame, not per second, so the fade takes about a dozen frames whatever
		// the frame rate. Alpha is capped at 1.
		float fadeTime = 0.0f;

		while( fadeTime <= 1.1f )
		{
			Color c = m_renderer.color;
			c.a = Mathf.Min( fadeTime, 1.0f );
			m_renderer.color = c;

			yield return null;

			fadeTime = fadeTime + 0.1f;
		}
	}

	/// <summary>
	/// Fades the icon out over time
	/// </summary>
	/// <returns>The icon.</returns>
	private IEnumerator FadeOutIcon()
	{
		float fadeTime = 1.0f;

		// Mirrors the fade in, stepping down by 0.1 per frame. Alpha is floored at 0.
		while( fadeTime >= -0.1f )
		{
			Color c = m_renderer.color;
			c.a = Mathf.Max( fadeTime, 0.0f );
			m_renderer.color = c;

			yield return null;

			fadeTime = fadeTime - 0.1f;
		}
	}

	/// <summary>
	/// Receive notifications when cat performs an action
	/// </summary>
	/// <param name="l_actionName">L_action name that's being performed</param>
	public void ActionNotification( string l_actionName )
	{
		// Only the latest name is kept. A new notification replaces an unprocessed one, and the
		// pending flag stays set until a subclass consumes a matching name.
		m_actionName = l_actionName;
		m_actionAwaitingProcessing = true;
	}
}
