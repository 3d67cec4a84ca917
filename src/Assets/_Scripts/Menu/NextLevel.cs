/*
 * Loads the scene named m_nextLevel as soon as any key or mouse button is pressed.
 */
using UnityEngine;

public class NextLevel : MonoBehaviour
{
	public string m_nextLevel = string.Empty;

	private void Update()
	{
		if( Input.anyKeyDown )
		{
			Application.LoadLevel( m_nextLevel );
		}
	}
}
