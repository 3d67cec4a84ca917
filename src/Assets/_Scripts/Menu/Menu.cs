using UnityEngine;

/// <summary>
/// Handles Menu misc functionality
/// </summary>
public class Menu : MonoBehaviour
{
	// The distance the cats should move to and from
	public float m_catDistanceMax = 8.0f;
	public float m_catDistanceMin = 2.0f;
	public float m_transitionTime = 1.0f;
	public GameObject m_catLeft;
	public GameObject m_catRight;
	public GameObject m_paws;
	public GameObject m_title;
	public GUIStyle m_buttonStyle;

	/// <summary>
	/// The cycle is: left cat slides in from -max to -min, slides back out, then the right cat does
	/// the same on the +x side, and this repeats.
	/// </summary>
	private bool m_catLeftMoving = true;
	private bool m_movingIn = true;
	private float m_currentTransitionTime = 0.0f;

	// Paw position
	private float amplitudeX = 7.5f;
	private float amplitudeY = 2.0f;
	private float omegaX = 1.5f;
	private float omegaY = 5.0f;
	private float index;
	
	/// <summary>
	/// Handles pawin and cat movements
	/// </summary>
	private void Update()
	{
		// Toggle the cat on and off the screen
		if( m_catLeftMoving )
		{
			m_currentTransitionTime += Time.deltaTime;
			
			if( m_movingIn )
			{
				// Set the cat's position when moving in
				m_catLeft.transform.position = Vector3.Lerp( new Vector3( -m_catDistanceMax, 0, 0 ), new Vector3( -m_catDistanceMin, 0, 0 ), m_currentTransitionTime / m_transitionTime );

				if( m_currentTransitionTime >= m_transitionTime )
				{
					m_movingIn = false;
					m_currentTransitionTime = 0.0f;
				}
			}
			else
			{
				// Set the cat's position when moving out
				m_catLeft.transform.position = Vector3.Lerp( new Vector3( -m_catDistanceMin, 0, 0 ), new Vector3( -m_catDistanceMax, 0, 0 ), m_currentTransitionTime / m_transitionTime );

				if( m_currentTransitionTime >= m_transitionTime )
				{
					m_movingIn = true;
					m_currentTransitionTime = 0.0f;

					// Switch the cats
					m_catLeftMoving = false;
				}
			}
		}
		else
		{
			m_currentTransitionTime += Time.deltaTime;
			
			if( m_movingIn )
			{
				m_catRight.transform.position = Vector3.Lerp( new Vector3(	m_catDistanceMax, 0, 0 ), new Vector3( m_catDistanceMin, 0, 0 ), m_currentTransitionTime / m_transitionTime );

				if( m_currentTransitionTime >= m_transitionTime )
				{
					m_movingIn = false;
					m_currentTransitionTime = 0.0f;
				}
			}
			else
			{
				m_catRight.transform.position = Vector3.Lerp( new Vector3(	m_catDistanceMin, 0, 0 ), new Vector3( m_catDistanceMax, 0, 0 ), m_currentTransitionTime / m_transitionTime );

				if( m_currentTransitionTime >= m_transitionTime )
				{
					m_movingIn = true;
					m_currentTransitionTime = 0.0f;

					// Switch the cats
					m_catLeftMoving = true;
				}
			}
		}

		// index grows 0.025 per second. x swings ±7.5 with a period of about 168 s. y bounces
		// between 0 and 2, since abs halves the sine period to about 25 s.
		index = index + Time.deltaTime * 0.025f;
		float x = amplitudeX * Mathf.Cos( omegaX * index );
		float y = Mathf.Abs( amplitudeY * Mathf.Sin( omegaY * index ) );
		m_paws.transform.localPosition = new Vector3( x, y, 0.0f );

		// EXIT: when the Escape key is pressed
		if( Input.GetKeyDown( KeyCode.Escape ) )
		{
			// Application.Quit has no effect in the editor.
			Application.Quit();
		}
	}

	/// <summary>
	/// Handles the GUI
	/// </summary>
	private void OnGUI()
	{
		float x = Screen.width / 2.0f;
		float y = Screen.height / 2.0f;
		
		GUIUtils.DrawButton( x, y, 256, 64, 5.0f, m_buttonStyle, true, "Controls" );
	}
}
