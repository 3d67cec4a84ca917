/*
 * Scene controller that finds the cat, the locations and the obstacle colliders by tag on Awake.
 * Each frame it loads the next scene once the cat's points reach the total, and Escape opens the
 * credits scene. It relays action names to every location and lets other code toggle obstacles
 * relative to the cat's height.
 */
using UnityEngine;
using System.Collections.Generic;

public class World : MonoBehaviour {

	public GameObject m_poopObject;
	public GameObject m_barfObject;
	public GUIStyle m_catiitudePointsStyle;
	public GUIStyle m_notifierTextStyle;
	public Transform m_catTransform;
	public int m_totalPoints;

	public List<Location> m_locations = new List<Location> ();
	public List<BoxCollider2D> m_obstacles = new List<BoxCollider2D> ();

	public string m_nextLevel = string.Empty;

	void Awake()
	{
		// This replaces any Transform set in the inspector; it needs exactly one reachable object
		// tagged Cat.
		m_catTransform = GameObject.FindGameObjectWithTag ("Cat").transform;

		GameObject[] taggedObjects = GameObject.FindGameObjectsWithTag ("Locations");
		foreach ( GameObject locationObject in taggedObjects ) {
			m_locations.Add( locationObject.GetComponent< Location >() );
		}

		taggedObjects = GameObject.FindGameObjectsWithTag ("Obstacle");
		foreach ( GameObject obstacleObject in taggedObjects ) {
			m_obstacles.Add( obstacleObject.GetComponent< BoxCollider2D >() );
		}
	}

    public void Update()
    {
		// This runs every frame; an empty m_nextLevel turns off the automatic level change.
		if ( m_catTransform.GetComponent< Cat >().m_catiitudePoints >= m_totalPoints && m_nextLevel != string.Empty ) {
			Application.LoadLevel( m_nextLevel );
		}
		if ( Input.GetKeyDown( KeyCode.Escape ) )
		{
			Application.LoadLevel( "Credits" );
		}
    }

	public void ActionNotification( string l_name )
	{
		foreach( Location location in m_locations )
		{
			location.ActionNotification( l_name );
		}
	}

	public void EnableObstacles()
	{
		foreach ( BoxCollider2D obstacle in m_obstacles ) {
			obstacle.enabled = true;
		}
	}

	/// <summary>
	/// Only obstacles whose pivot is strictly higher than the cat's are disabled; EnableObstacles
	/// turns all of them back on.
	/// </summary>
	public void DisableObstaclesAbove()
	{
		foreach ( BoxCollider2D obstacle in m_obstacles ) {
			if ( obstacle.transform.position.y > m_catTransform.position.y )
			{
				obstacle.enabled = false;
			}
		}
	}

	public void DisableObstaclesBelow()
	{
		foreach ( BoxCollider2D obstacle in m_obstacles ) {
			if ( obstacle.transform.position.y < m_catTransform.position.y )
			{
				obstacle.enabled = false;
			}
		}
	}
}
