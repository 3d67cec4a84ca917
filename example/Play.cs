using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The player's part: starts the game and plays typed input through the engine's frames
/// </summary>
public static class Play
{
	public static void Main()
	{
		Start( "Splash" );
		string l_line;
		while( !Application.m_quit && ( l_line = Console.ReadLine() ) != null )
		{
			Console.WriteLine( Line( l_line ) );
		}
	}

	/// <summary>
	/// Starts the game at the named scene
	/// </summary>
	/// <param name="l_scene">The first scene.</param>
	public static void Start( string l_scene )
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Input.m_axes.Clear();
		Application.m_quit = false;
		UnityEngine.Random.seed = 7;
		Host.m_buildScene = Scenes.Build;
		Host.Load( l_scene );
	}

	/// <summary>
	/// Plays one line of typed input: axis values and presses for one frame then four more, a click, a wait, or show
	/// </summary>
	/// <returns>The line printed for it.</returns>
	public static string Line( string l_line )
	{
		string[] l_words = l_line.Split( ' ', StringSplitOptions.RemoveEmptyEntries );
		int l_frames = 5;
		switch( l_words.FirstOrDefault() )
		{
			case null:
				break;
			case "show":
				return Show( string.Join( " ", l_words.Skip( 1 ) ) );
			case "wait":
				l_frames = ( int )Math.Round( float.Parse( l_words[1] ) / Time.deltaTime );
				break;
			case "click":
				Input.m_click = new Vector2( float.Parse( l_words[1] ), float.Parse( l_words[2] ) );
				break;
			default:
				foreach( string l_word in l_words )
				{
					string[] l_axis = l_word.Split( '=' );
					if( l_axis.Length == 2 )
					{
						Input.m_axes[l_axis[0]] = float.Parse( l_axis[1] );
					}
					else
					{
						Input.m_pressed.Add( l_word );
					}
				}
				break;
		}
		for( int i = 0; i < l_frames && !Application.m_quit; i++ )
		{
			Host.Frame();
		}
		return Status();
	}

	/// <summary>
	/// The scene, the time, the cat's position, facing and points, and the text drawn this frame
	/// </summary>
	private static string Status()
	{
		string l_text = Application.loadedLevelName + " t=" + Time.time.ToString( "0.00" );
		GameObject l_cat = GameObject.FindGameObjectWithTag( "Cat" );
		if( l_cat != null )
		{
			l_text += " cat=" + Text( l_cat.transform.position ) + ( l_cat.transform.localScale.x > 0 ? " right" : " left" ) + " points=" + l_cat.GetComponent<Cat>().m_catiitudePoints;
		}
		foreach( string l_label in GUI.m_labels.Select( l_label => l_label.text ).Distinct() )
		{
			l_text += " | " + l_label;
		}
		return l_text;
	}

	/// <summary>
	/// What the inspector shows of an object, found by its name or path (ActionBar/Action_Sit/DisabledTexture)
	/// </summary>
	private static string Show( string l_path )
	{
		string[] l_names = l_path.Split( '/' );
		GameObject l_object = GameObject.Find( l_names[0] );
		foreach( string l_name in l_names.Skip( 1 ) )
		{
			l_object = l_object?.transform.Find( l_name )?.gameObject;
		}
		if( l_object == null )
		{
			return l_path + " is not in the scene";
		}
		string l_text = l_path + " position=" + Text( l_object.transform.position ) + " scale=" + Text( l_object.transform.localScale );
		BoxCollider2D l_box = l_object.GetComponent<BoxCollider2D>();
		if( l_box != null )
		{
			l_text += " collider=" + ( l_box.enabled ? "on" : "off" );
		}
		SpriteRenderer l_sprite = l_object.GetComponent<SpriteRenderer>();
		if( l_sprite != null )
		{
			l_text += " sprite=" + ( l_sprite.enabled ? "on" : "off" ) + " alpha=" + l_sprite.color.a.ToString( "0.00" ) + " order=" + l_sprite.sortingOrder;
		}
		Rigidbody2D l_body = l_object.GetComponent<Rigidbody2D>();
		if( l_body != null )
		{
			l_text += " velocity=" + Text( l_body.velocity ) + " spin=" + l_body.angularVelocity.ToString( "0.00" ) + ( l_body.isKinematic ? " kinematic" : "" );
		}
		Animator l_animator = l_object.GetComponent<Animator>();
		foreach( KeyValuePair<string, float> l_value in l_animator?.m_values ?? new Dictionary<string, float>() )
		{
			l_text += " " + l_value.Key + "=" + l_value.Value.ToString( "0.##" );
		}
		return l_text;
	}

	private static string Text( Vector3 l_vector )
	{
		return "(" + l_vector.x.ToString( "0.00" ) + "," + l_vector.y.ToString( "0.00" ) + ")";
	}
}
