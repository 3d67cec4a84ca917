/*
 * Static helpers for Unity's immediate-mode GUI that draw labels and buttons sized by the style's
 * measured text size or by given dimensions. The text overloads build on each other: they can
 * centre the rectangle on the given point, and they can draw an outline as four offset copies
 * under the main label. The buttons load a named scene when clicked.
 */
using UnityEngine;

public class GUIUtils
{
	public static void DrawText( string l_text, float l_x, float l_y, GUIStyle l_style )
	{
		Vector2 l_vec = l_style.CalcSize( new GUIContent( l_text ) );
		GUI.Label( new Rect( l_x, l_y, l_vec.x, l_vec.y ), l_text, l_style );
	}
	/// <summary>
	/// With centring, the point becomes the middle of the text: text measuring 100x20 at (200,50)
	/// is drawn in a rect starting at (150,40).
	/// </summary>
	public static void DrawText( string l_text, float l_x, float l_y, GUIStyle l_style, bool l_center )
	{
		Vector2 l_vec = l_style.CalcSize( new GUIContent( l_text ) );
		if ( l_center ) {
			l_x -= (l_vec.x / 2.0f);
			l_y -= (l_vec.y / 2.0f);
		}
		GUI.Label( new Rect( l_x, l_y, l_vec.x, l_vec.y ), l_text, l_style );
	}
	public static void DrawText( string l_text, float l_x, float l_y, GUIStyle l_style, bool l_center, bool l_outline )
	{
		Vector2 l_vec = l_style.CalcSize( new GUIContent( l_text ) );
		if ( l_center ) {
			l_x -= (l_vec.x / 2.0f);
			l_y -= (l_vec.y / 2.0f);
		}
		// GUIStyle is a reference type, so the caller's style is changed while the outline is
		// drawn; restoring it before the last label keeps the main text in its own colour.
		Color l_old = l_style.normal.textColor;
		if ( l_outline ) {
			l_style.normal.textColor = Color.black;
			// Four copies shifted one pixel right, left, down and up form the outline behind the
			// main label; diagonal corners get no copy.
			GUI.Label( new Rect( l_x + 1, l_y, l_vec.x, l_vec.y ), l_text, l_style );
			GUI.Label( new Rect( l_x - 1, l_y, l_vec.x, l_vec.y ), l_text, l_style );
			GUI.Label( new Rect( l_x, l_y + 1, l_vec.x, l_vec.y ), l_text, l_style );
			GUI.Label( new Rect( l_x, l_y - 1, l_vec.x, l_vec.y ), l_text, l_style );
			l_style.normal.textColor = l_old;
		}
		GUI.Label( new Rect( l_x, l_y, l_vec.x, l_vec.y ), l_text, l_style );
	}
	/// <summary>
	/// The same as the overload above, but the outline copies are shifted by outLineSize pixels and
	/// drawn in l_outlineColor.
	/// </summary>
	public static void DrawText( string l_text, float l_x, float l_y, GUIStyle l_style, bool l_center, bool l_outline, int outLineSize, Color l_outlineColor )
	{
		Vector2 l_vec = l_style.CalcSize( new GUIContent( l_text ) );
		if ( l_center ) {
			l_x -= (l_vec.x / 2.0f);
			l_y -= (l_vec.y / 2.0f);
		}
		Color l_old = l_style.normal.textColor;
		if ( l_outline ) {
			l_style.normal.textColor = l_outlineColor;
			GUI.Label( new Rect( l_x + outLineSize, l_y, l_vec.x, l_vec.y ), l_text, l_style );
			GUI.Label( new Rect( l_x - outLineSize, l_y, l_vec.x, l_vec.y ), l_text, l_style );
			GUI.Label( new Rect( l_x, l_y + outLineSize, l_vec.x, l_vec.y ), l_text, l_style );
			GUI.Label( new Rect( l_x, l_y - outLineSize, l_vec.x, l_vec.y ), l_text, l_style );
			l_style.normal.textColor = l_old;
		}
		GUI.Label( new Rect( l_x, l_y, l_vec.x, l_vec.y ), l_text, l_style );
	}
	public static void DrawButton( float x, float y, float dx, float dy, float l_padding, GUIStyle l_style, bool l_center, string l_scene )
	{
		Vector2 l_vec = new Vector2(dx, dy);
		if ( l_center ) {
			x -= ( l_vec.x / 2.0f );
			y -= ( l_vec.y / 2.0f );
		}
		// Padding grows width and height but not the centring offset, so dx=100, padding=10, x=200
		// gives a rect from 150 with width 110. The button has no caption and relies on the
		// style's images.
		if ( GUI.Button( new Rect( x, y, l_vec.x + l_padding, l_vec.y + l_padding ), string.Empty, l_style ) ) {
			Application.LoadLevel( l_scene );
		}
	}
	public static void DrawButton( string l_text, float x, float y, float l_padding, GUIStyle l_style, bool l_center, string l_scene )
	{
		Vector2 l_vec = l_style.CalcSize( new GUIContent( l_text ) );
		if ( l_center ) {
			x -= ( l_vec.x / 2.0f );
			y -= ( l_vec.y / 2.0f );
		}
		if ( GUI.Button( new Rect( x, y, l_vec.x + l_padding, l_vec.y + l_padding ), l_text, l_style ) ) {
			Application.LoadLevel( l_scene );
		}
	}
}
