using UnityEngine;

/// <summary>
/// Follows the cat with a dead zone of m_xMargin by m_yMargin, then clamps the camera inside
/// m_minPosition..m_maxPosition. Each axis is handled separately.
/// </summary>
public class CameraFollow : MonoBehaviour
{
	public Vector2 m_maxPosition;
	public Vector2 m_minPosition;
	public float m_xMargin = 1.0f; // Distance in the x axis 
	public float m_yMargin = 1.0f; // Distance in the y axis
	public float m_xSmooth = 8.0f; // How smoothly the camera catches up with it's target in the x axis
	public float m_ySmooth = 8.0f; // How smoothly the camera catches up with it's target in the y axis
	public Transform m_cat;
	
	/// <summary>
	/// MonoBehavior's Awake function
	/// </summary>
	private void Awake ()
	{
		// Setting up the reference.
		m_cat = GameObject.FindGameObjectWithTag( "Cat" ).transform;
	}

	/// <summary>
	/// Checks if the cat is outside the boundry of the camera on the x-axis
	/// </summary>
	/// <returns><c>true</c>, if the cat is outside the boundry on the x-axis, <c>false</c> otherwise.</returns>
	private bool CheckXMargin ()
	{
		return Mathf.Abs( transform.position.x - m_cat.position.x ) > m_xMargin;
	}
	
	/// <summary>
	/// Checks if the cat is outside the boundry of the camera on the y-axis
	/// </summary>
	/// <returns><c>true</c>, if the cat is outside the boundry on the y-axis, <c>false</c> otherwise.</returns>
	private bool CheckYMargin ()
	{
		return Mathf.Abs( transform.position.y - m_cat.position.y ) > m_yMargin;
	}
	
	/// <summary>
	/// Runs in FixedUpdate, where Time.deltaTime returns the fixed timestep.
	/// </summary>
	private void FixedUpdate ()
	{
		TrackPlayer();
	}
	
	private void TrackPlayer()
	{
		// By default the target x and y coordinates of the camera are it's current x and y coordinates.
		float targetX = transform.position.x;
		float targetY = transform.position.y;
		
		// If the cat is outside the x margin...
		if( CheckXMargin() )
		{
			// ... the target x coordinate should be a Lerp between the camera's current x position and the cat's current x position
			targetX = Mathf.Lerp( transform.position.x, m_cat.position.x, m_xSmooth * Time.deltaTime );
		}
		
		// If the cat is outside the y margin...
		if( CheckYMargin() )
		{
			// ... the target y coordinate should be a Lerp between the camera's current y position and the cat's current y position
			targetY = Mathf.Lerp( transform.position.y, m_cat.position.y, m_ySmooth * Time.deltaTime );
		}
		
		// Restrict the camera on the x-axis
		targetX = Mathf.Clamp( targetX, m_minPosition.x, m_maxPosition.x );

		// Restrict the camera on the y-axis
		targetY = Mathf.Clamp( targetY, m_minPosition.y, m_maxPosition.y );
		
		// Set the camera's position to the target position with the same z component.
		transform.position = new Vector3( targetX, targetY, transform.position.z );
	}
}
