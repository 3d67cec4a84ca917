/*
 * Each frame schedules GoToMenu, so the Menu scene loads ten seconds after Update starts.
 */
using UnityEngine;

public class BackToMenu : MonoBehaviour
{
	private void Update()
	{
		Invoke( "GoToMenu", 10.0f );
	}

	private void GoToMenu()
	{
		Application.LoadLevel( "Menu" );
	}
}
