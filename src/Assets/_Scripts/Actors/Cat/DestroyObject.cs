/*
 * Destroys its object once m_lifeTime seconds of frame time have built up. Half a second after
 * Start, its rigidbody becomes kinematic, so physics stops moving it.
 */
using UnityEngine;

public class DestroyObject : MonoBehaviour
{
	public float m_lifeTime = 1.0f;
	public float m_currentLifeTime;
	
	private void Start()
	{
		Invoke( "DisableCollision", 0.5f );
	}

	private void Update()
	{
		m_currentLifeTime += Time.deltaTime;

		if( m_currentLifeTime >= m_lifeTime )
		{
			m_currentLifeTime = 0.0f;
			Destroy( gameObject );
		}
	}

	private void DisableCollision()
	{
		transform.GetComponent<Rigidbody2D>().isKinematic = true;
	}
}
