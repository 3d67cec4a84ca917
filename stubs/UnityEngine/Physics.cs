// Stand-in for Unity's engine: simple 2D physics with gravity, resting on boxes, friction, triggers and Linecast.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		/// <summary>
		/// Nothing in the step reads angularVelocity, so bodies never turn, unlike Unity.
		/// </summary>
		public float angularVelocity;
		public float mass = 1.0f;
		public bool isKinematic;

		public void AddForce( Vector2 l_force )
		{
			if( !isKinematic )
			{
				velocity = new Vector2( velocity.x + l_force.x / mass * Time.deltaTime, velocity.y + l_force.y / mass * Time.deltaTime );
			}
		}

		public void AddTorque( float l_torque )
		{
			if( !isKinematic )
			{
				angularVelocity += l_torque / mass * Time.deltaTime;
			}
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2( 1, 1 );

		// The box in the world, from the transform's position and scale
		internal Rect Box()
		{
			Vector3 l_position = transform.position;
			Vector3 l_scale = transform.lossyScale;
			float l_width = Mathf.Abs( size.x * l_scale.x );
			float l_height = Mathf.Abs( size.y * l_scale.y );
			return new Rect( l_position.x - l_width / 2, l_position.y - l_height / 2, l_width, l_height );
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public float fraction;

		public static implicit operator bool( RaycastHit2D l_hit )
		{
			return l_hit.collider != null;
		}
	}

	public static class LayerMask
	{
		// The project's layers, each named the first time it is asked for
		private static List<string> m_layers = new List<string> { "Default" };

		/// <summary>
		/// An unknown name is added as a new layer in this stub, unlike Unity, which returns -1.
		/// </summary>
		public static int NameToLayer( string l_layerName )
		{
			if( !m_layers.Contains( l_layerName ) )
			{
				m_layers.Add( l_layerName );
			}
			return m_layers.IndexOf( l_layerName );
		}
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2( 0, -9.81f );
		internal static HashSet<( Collider2D, Collider2D )> m_touching = new HashSet<( Collider2D, Collider2D )>();
		private const float m_friction = 0.4f;

		public static RaycastHit2D Linecast( Vector2 l_start, Vector2 l_end, int l_layerMask )
		{
			RaycastHit2D l_hit = new RaycastHit2D { fraction = 1 };
			foreach( BoxCollider2D l_box in Boxes().Where( l_box => ( ( 1 << l_box.gameObject.layer ) & l_layerMask ) != 0 ) )
			{
				Rect l_rect = l_box.Box();
				float l_in = 0;
				float l_out = 1;
				Clip( l_start.x, l_end.x - l_start.x, l_rect.x, l_rect.x + l_rect.width, ref l_in, ref l_out );
				Clip( l_start.y, l_end.y - l_start.y, l_rect.y, l_rect.y + l_rect.height, ref l_in, ref l_out );
				if( l_in <= l_out && ( l_hit.collider == null || l_in < l_hit.fraction ) )
				{
					l_hit = new RaycastHit2D { collider = l_box, fraction = l_in };
				}
			}
			return l_hit;
		}

		// Narrows [l_in, l_out], the part of a segment inside a box, to the box's span on one axis
		private static void Clip( float l_start, float l_delta, float l_min, float l_max, ref float l_in, ref float l_out )
		{
			if( l_delta == 0 )
			{
				l_out = l_start < l_min || l_start > l_max ? -1 : l_out;
				return;
			}
			float l_a = ( l_min - l_start ) / l_delta;
			float l_b = ( l_max - l_start ) / l_delta;
			l_in = Mathf.Max( l_in, Mathf.Min( l_a, l_b ) );
			l_out = Mathf.Min( l_out, Mathf.Max( l_a, l_b ) );
		}

		private static List<BoxCollider2D> Boxes()
		{
			return Host.All<BoxCollider2D>().FindAll( l_box => l_box.enabled );
		}

		// One physics step: moves the bodies, rests falling ones on the boxes below them, then tells the scripts of triggers
		internal static void Step()
		{
			float l_dt = Time.deltaTime;
			List<BoxCollider2D> l_boxes = Boxes();
			List<BoxCollider2D> l_solids = l_boxes.FindAll( l_solid => !l_solid.isTrigger && l_solid.rigidbody2D == null );
			foreach( Rigidbody2D l_body in Host.All<Rigidbody2D>().FindAll( l_body => !l_body.isKinematic ) )
			{
				l_body.velocity.y += gravity.y * l_dt;
				l_body.transform.position += new Vector3( l_body.velocity.x * l_dt, l_body.velocity.y * l_dt, 0 );
				BoxCollider2D l_own = l_body.GetComponent<BoxCollider2D>();
				if( l_own == null || !l_own.enabled || l_own.isTrigger || l_body.velocity.y > 0 )
				{
					continue;
				}
				Rect l_box = l_own.Box();
				foreach( BoxCollider2D l_solid in l_solids )
				{
					Rect l_under = l_solid.Box();
					float l_top = l_under.y + l_under.height;
					bool l_wasAbove = l_box.y - l_body.velocity.y * l_dt >= l_top - 0.001f;
					// Only a falling body landing on the top of a solid with no Rigidbody2D is
					// stopped. Sides, undersides and body-on-body contacts pass through, unlike in
					// Unity.
					if( l_wasAbove && l_box.y < l_top && l_box.x < l_under.x + l_under.width && l_under.x < l_box.x + l_box.width )
					{
						float l_slow = m_friction * -gravity.y * l_dt;
						float l_speed = l_body.velocity.x;
						l_body.transform.position += new Vector3( 0, l_top - l_box.y, 0 );
						l_body.velocity = new Vector2( Mathf.Abs( l_speed ) <= l_slow ? 0 : l_speed - Mathf.Sign( l_speed ) * l_slow, 0 );
						break;
					}
				}
			}

			HashSet<( Collider2D, Collider2D )> l_touching = new HashSet<( Collider2D, Collider2D )>();
			for( int i = 0; i < l_boxes.Count; i++ )
			{
				for( int j = i + 1; j < l_boxes.Count; j++ )
				{
					BoxCollider2D l_a = l_boxes[i];
					BoxCollider2D l_b = l_boxes[j];
					// Only pairs of a trigger and a body are tracked, so collision messages such
					// as OnCollisionEnter2D are never sent, unlike in Unity.
					if( ( l_a.isTrigger || l_b.isTrigger ) && ( l_a.rigidbody2D != null || l_b.rigidbody2D != null ) && l_a.Box().Overlaps( l_b.Box() ) )
					{
						l_touching.Add( ( l_a, l_b ) );
					}
				}
			}
			foreach( ( Collider2D, Collider2D ) l_pair in l_touching )
			{
				string l_message = m_touching.Contains( l_pair ) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
				Tell( l_pair.Item1, l_pair.Item2, l_message );
				Tell( l_pair.Item2, l_pair.Item1, l_message );
			}
			foreach( ( Collider2D, Collider2D ) l_pair in m_touching.Except( l_touching ) )
			{
				Tell( l_pair.Item1, l_pair.Item2, "OnTriggerExit2D" );
				Tell( l_pair.Item2, l_pair.Item1, "OnTriggerExit2D" );
			}
			m_touching = l_touching;
		}

		// Tells a collider's scripts of the other collider
		private static void Tell( Collider2D l_to, Collider2D l_other, string l_message )
		{
			foreach( MonoBehaviour l_script in l_to.gameObject.m_components.OfType<MonoBehaviour>().ToList() )
			{
				Host.Send( l_script, l_message, l_other );
			}
		}
	}
}
