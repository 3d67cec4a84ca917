// Stand-in for Unity's engine: sprites, the animator and the GUI, kept for the host to read; nothing is rendered.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Behaviour
	{
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	public class Animator : Behaviour
	{
		// Read by the host: the values and triggers set on it
		public Dictionary<string, float> m_values = new Dictionary<string, float>();

		public void SetBool( string l_name, bool l_value )
		{
			m_values[l_name] = l_value ? 1 : 0;
		}

		public void SetFloat( string l_name, float l_value )
		{
			m_values[l_name] = l_value;
		}

		public void SetTrigger( string l_name )
		{
			m_values[l_name] = 1;
		}
	}

	public static class GUI
	{
		// Read by the host: the labels drawn this frame
		public static List<( Rect rect, string text, Color color )> m_labels = new List<( Rect rect, string text, Color color )>();

		public static void Label( Rect l_position, string l_text, GUIStyle l_style )
		{
			m_labels.Add( ( l_position, l_text, l_style.normal.textColor ) );
		}

		public static bool Button( Rect l_position, string l_text, GUIStyle l_style )
		{
			return Input.m_click != null && l_position.Contains( Input.m_click.Value );
		}
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public int fontSize = 12;

		public Vector2 CalcSize( GUIContent l_content )
		{
			return new Vector2( l_content.text.Length * fontSize * 0.5f, fontSize );
		}
	}

	public class GUIStyleState
	{
		public Color textColor = Color.white;
	}

	public class GUIContent
	{
		public string text;

		public GUIContent( string l_text )
		{
			text = l_text;
		}
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 600;
	}
}
