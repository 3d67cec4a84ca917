// Stand-in for Unity's engine: the value types, maths, random numbers and time that the scripts use.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2( float l_x, float l_y )
		{
			x = l_x;
			y = l_y;
		}

		public static Vector2 right { get { return new Vector2( 1, 0 ); } }
		public static Vector2 up { get { return new Vector2( 0, 1 ); } }

		public static Vector2 operator *( Vector2 l_vector, float l_factor ) { return new Vector2( l_vector.x * l_factor, l_vector.y * l_factor ); }
		public static implicit operator Vector2( Vector3 l_vector ) { return new Vector2( l_vector.x, l_vector.y ); }
		public static implicit operator Vector3( Vector2 l_vector ) { return new Vector3( l_vector.x, l_vector.y, 0 ); }
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3( float l_x, float l_y, float l_z )
		{
			x = l_x;
			y = l_y;
			z = l_z;
		}

		public static Vector3 operator +( Vector3 l_a, Vector3 l_b ) { return new Vector3( l_a.x + l_b.x, l_a.y + l_b.y, l_a.z + l_b.z ); }
		public static Vector3 operator -( Vector3 l_a, Vector3 l_b ) { return new Vector3( l_a.x - l_b.x, l_a.y - l_b.y, l_a.z - l_b.z ); }
		public static Vector3 Scale( Vector3 l_a, Vector3 l_b ) { return new Vector3( l_a.x * l_b.x, l_a.y * l_b.y, l_a.z * l_b.z ); }

		public static Vector3 Lerp( Vector3 l_from, Vector3 l_to, float l_t )
		{
			return new Vector3( Mathf.Lerp( l_from.x, l_to.x, l_t ), Mathf.Lerp( l_from.y, l_to.y, l_t ), Mathf.Lerp( l_from.z, l_to.z, l_t ) );
		}
	}

	public struct Quaternion
	{
		/// <summary>
		/// Identity in this stub has all four components at zero, unlike Unity's, whose w is 1.
		/// </summary>
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color( float l_r, float l_g, float l_b, float l_a )
		{
			r = l_r;
			g = l_g;
			b = l_b;
			a = l_a;
		}

		public static Color black { get { return new Color( 0, 0, 0, 1 ); } }
		public static Color white { get { return new Color( 1, 1, 1, 1 ); } }
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect( float l_x, float l_y, float l_width, float l_height )
		{
			x = l_x;
			y = l_y;
			width = l_width;
			height = l_height;
		}

		public bool Contains( Vector2 l_point )
		{
			return l_point.x >= x && l_point.x < x + width && l_point.y >= y && l_point.y < y + height;
		}

		public bool Overlaps( Rect l_other )
		{
			return l_other.x < x + width && x < l_other.x + l_other.width && l_other.y < y + height && y < l_other.y + l_other.height;
		}
	}

	public static class Mathf
	{
		public static float Abs( float l_value ) { return System.Math.Abs( l_value ); }
		public static float Sign( float l_value ) { return l_value >= 0 ? 1 : -1; }
		public static float Cos( float l_value ) { return (float)System.Math.Cos( l_value ); }
		public static float Sin( float l_value ) { return (float)System.Math.Sin( l_value ); }
		public static float Min( float l_a, float l_b ) { return System.Math.Min( l_a, l_b ); }
		public static float Max( float l_a, float l_b ) { return System.Math.Max( l_a, l_b ); }
		public static float Clamp( float l_value, float l_min, float l_max ) { return Max( l_min, Min( l_value, l_max ) ); }
		public static float Lerp( float l_from, float l_to, float l_t ) { return l_from + ( l_to - l_from ) * Clamp( l_t, 0, 1 ); }
	}

	public static class Random
	{
		private static System.Random m_random = new System.Random();

		public static int seed { set { m_random = new System.Random( value ); } }

		public static int Range( int l_min, int l_max ) { return m_random.Next( l_min, l_max ); }
	}

	public static class Time
	{
		// One fixed step: every frame runs FixedUpdate once
		public static readonly float deltaTime = 0.02f;
		public static float time { get; internal set; }
	}
}
