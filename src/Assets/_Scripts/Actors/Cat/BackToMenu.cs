using UnityEngine;

public class BackToMenu : MonoBehaviour
{
	private void Update()
	{
		Invoke( "GoToCredits", 10.0f );
	}

	private void GoToCredits()
	{
		Application.LoadLevel( "Menu" );
	}
}
