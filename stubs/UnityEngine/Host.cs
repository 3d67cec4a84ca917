// Stand-in for Unity's engine: the player loop, input and level loading.
// Host: the host-side part, which the host program calls to load scenes and run frames.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Runs the loaded scene frame by frame, as Unity's player does
	/// </summary>
	public static class Host
	{
		// Builds the named scene's objects: the editor's part, handed in by the host program
		public static System.Action<string> m_buildScene;
		public static List<GameObject> m_scene = new List<GameObject>();
		internal static List<GameObject> m_destroyed = new List<GameObject>();
		internal static bool m_loading;
		private static HashSet<MonoBehaviour> m_started = new HashSet<MonoBehaviour>();
		private static List<Routine> m_routines = new List<Routine>();

		private class Routine
		{
			public MonoBehaviour m_owner;
			public IEnumerator m_steps;
			public float m_resumeAt;
		}

		/// <summary>
		/// Replaces the scene with the named one, then wakes its objects
		/// </summary>
		public static void Load( string l_name )
		{
			m_scene.Clear();
			m_routines.Clear();
			m_started.Clear();
			Physics2D.m_touching.Clear();
			Application.loadedLevelName = l_name;
			Application.m_levelToLoad = null;
			m_loading = true;
			m_buildScene( l_name );
			m_loading = false;
			foreach( Component l_component in All<Component>() )
			{
				Send( l_component, "Awake" );
			}
		}

		/// <summary>
		/// Takes an object and its children out of the scene; a prefab stays out until Instantiate copies it
		/// </summary>
		public static void Remove( GameObject l_object )
		{
			m_scene.Remove( l_object );
			foreach( Transform l_child in l_object.transform.m_children )
			{
				Remove( l_child.gameObject );
			}
		}

		/// <summary>
		/// Runs one frame
		/// </summary>
		public static void Frame()
		{
			Time.time += Time.deltaTime;
			SendAll( "FixedUpdate" );
			Physics2D.Step();
			SendAll( "Update" );
			foreach( Routine l_routine in m_routines.ToList() )
			{
				if( Time.time >= l_routine.m_resumeAt && m_scene.Contains( l_routine.m_owner.gameObject ) )
				{
					Step( l_routine );
				}
			}
			GUI.m_labels.Clear();
			SendAll( "OnGUI" );
			m_destroyed.ForEach( Remove );
			m_destroyed.Clear();
			Input.m_pressed.Clear();
			Input.m_click = null;
			if( Application.m_levelToLoad != null )
			{
				Load( Application.m_levelToLoad );
			}
		}

		// The scene's components of a type
		internal static List<T> All<T>()
		{
			return m_scene.SelectMany( l_object => l_object.m_components ).OfType<T>().ToList();
		}

		// Sends a message to every script, after Start for those that have not started
		private static void SendAll( string l_message )
		{
			foreach( MonoBehaviour l_script in All<MonoBehaviour>() )
			{
				if( m_started.Add( l_script ) )
				{
					Send( l_script, "Start" );
				}
				Send( l_script, l_message );
			}
		}

		// Calls the named method, at any access level up the class chain, if there is one
		internal static object Send( Component l_to, string l_message, params object[] l_arguments )
		{
			for( System.Type l_type = l_to.GetType(); l_type != null; l_type = l_type.BaseType )
			{
				MethodInfo l_method = l_type.GetMethod( l_message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly );
				if( l_method != null )
				{
					return l_method.Invoke( l_to, l_arguments );
				}
			}
			return null;
		}

		internal static void StartRoutine( MonoBehaviour l_owner, IEnumerator l_steps )
		{
			Routine l_routine = new Routine { m_owner = l_owner, m_steps = l_steps };
			m_routines.Add( l_routine );
			Step( l_routine );
		}

		// Runs a coroutine to its next yield: null waits for the next frame
		private static void Step( Routine l_routine )
		{
			if( !l_routine.m_steps.MoveNext() )
			{
				m_routines.Remove( l_routine );
				return;
			}
			WaitForSeconds l_wait = l_routine.m_steps.Current as WaitForSeconds;
			l_routine.m_resumeAt = Time.time + ( l_wait == null ? Time.deltaTime / 2 : l_wait.m_seconds );
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		// Set by the host: the axes held, the buttons and keys pressed this frame, and this frame's mouse click in GUI coordinates
		public static Dictionary<string, float> m_axes = new Dictionary<string, float>();
		public static HashSet<string> m_pressed = new HashSet<string>();
		public static Vector2? m_click;

		public static bool anyKeyDown { get { return m_pressed.Count > 0 || m_click != null; } }

		public static float GetAxis( string l_axisName )
		{
			float l_value;
			m_axes.TryGetValue( l_axisName, out l_value );
			return l_value;
		}

		public static bool GetButtonDown( string l_buttonName )
		{
			return m_pressed.Contains( l_buttonName );
		}

		public static bool GetKeyDown( KeyCode l_key )
		{
			return m_pressed.Contains( l_key.ToString() );
		}
	}

	public static class Application
	{
		// Read by the host: Quit was called
		public static bool m_quit;
		internal static string m_levelToLoad;

		public static string loadedLevelName { get; internal set; }

		// The level loads at the end of the frame
		public static void LoadLevel( string l_name )
		{
			m_levelToLoad = l_name;
		}

		public static void Quit()
		{
			m_quit = true;
		}
	}
}
