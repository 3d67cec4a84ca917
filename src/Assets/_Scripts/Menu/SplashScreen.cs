using UnityEngine;

/// <summary>
/// Loads the main menu after a short delay
/// </summary>
public class SplashScreen : MonoBehaviour
{
	private void Start()
	{
		// Loads "Menu" 3 s after start. That scene must be included in the build.
		Invoke( "ChangeScene", 3.0f );
	}

	private void ChangeScene()
	{
		Application.LoadLevel( "Menu" );
	}
}
