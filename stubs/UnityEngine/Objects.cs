// Stand-in for Unity's engine: objects, components, behaviours and transforms.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate( Object l_original, Vector3 l_position, Quaternion l_rotation )
		{
			List<Component> l_made = new List<Component>();
			GameObject l_copy = Copy( ( GameObject )l_original, null, l_made );
			l_copy.name += "(Clone)";
			l_copy.transform.position = l_position;
			foreach( Component l_component in l_made )
			{
				Host.Send( l_component, "Awake" );
			}
			return l_copy;
		}

		public static void Destroy( Object l_object )
		{
			// Only a GameObject can be destroyed in this stub; casting a component throws, unlike
			// Unity, which also destroys components.
			Host.m_destroyed.Add( ( GameObject )l_object );
		}

		// Copies an object with its components and children into the scene
		private static GameObject Copy( GameObject l_original, Transform l_parent, List<Component> l_made )
		{
			GameObject l_copy = new GameObject( l_original.name );
			l_copy.tag = l_original.tag;
			l_copy.layer = l_original.layer;
			l_copy.transform.parent = l_parent;
			l_copy.transform.localPosition = l_original.transform.localPosition;
			l_copy.transform.localScale = l_original.transform.localScale;
			foreach( Component l_component in l_original.m_components )
			{
				// MemberwiseClone copies fields as they are, so a field that points into the
				// original's hierarchy still points there, unlike Unity, which remaps such
				// references to the copy.
				Component l_clone = ( Component )l_component.MemberwiseClone();
				l_clone.gameObject = l_copy;
				l_copy.m_components.Add( l_clone );
				l_made.Add( l_clone );
			}
			foreach( Transform l_child in l_original.transform.m_children )
			{
				Copy( l_child.gameObject, l_copy.transform, l_made );
			}
			return l_copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		internal List<Component> m_components = new List<Component>();

		public GameObject( string l_name )
		{
			name = l_name;
			transform = new Transform();
			transform.gameObject = this;
			Host.m_scene.Add( this );
		}

		public Transform transform { get; private set; }

		public T AddComponent<T>() where T : Component, new()
		{
			T l_component = new T();
			l_component.gameObject = this;
			m_components.Add( l_component );
			if( !Host.m_loading )
			{
				Host.Send( l_component, "Awake" );
			}
			return l_component;
		}

		public T GetComponent<T>()
		{
			// The Transform is not in m_components, so GetComponent<Transform>() gives null in
			// this stub, unlike Unity, which returns the transform.
			foreach( Component l_component in m_components )
			{
				if( l_component is T l_found )
				{
					return l_found;
				}
			}
			return default( T );
		}

		public static GameObject Find( string l_name )
		{
			return Host.m_scene.Find( l_object => l_object.name == l_name );
		}

		public static GameObject FindGameObjectWithTag( string l_tag )
		{
			return Host.m_scene.Find( l_object => l_object.tag == l_tag );
		}

		public static GameObject[] FindGameObjectsWithTag( string l_tag )
		{
			return Host.m_scene.FindAll( l_object => l_object.tag == l_tag ).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke( string l_methodName, float l_time )
		{
			Host.StartRoutine( this, Delay( l_methodName, l_time ) );
		}

		public void StartCoroutine( string l_methodName )
		{
			Host.StartRoutine( this, ( IEnumerator )Host.Send( this, l_methodName ) );
		}

		private IEnumerator Delay( string l_methodName, float l_time )
		{
			yield return new WaitForSeconds( l_time );
			Host.Send( this, l_methodName );
		}
	}

	public class WaitForSeconds
	{
		internal float m_seconds;

		public WaitForSeconds( float l_seconds )
		{
			m_seconds = l_seconds;
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3( 1, 1, 1 );
		internal List<Transform> m_children = new List<Transform>();
		private Transform m_parent;

		public Transform parent
		{
			get { return m_parent; }
			set
			{
				m_parent?.m_children.Remove( this );
				m_parent = value;
				m_parent?.m_children.Add( this );
			}
		}

		public Vector3 lossyScale
		{
			get { return m_parent == null ? localScale : Vector3.Scale( m_parent.lossyScale, localScale ); }
		}

		public Vector3 position
		{
			get { return m_parent == null ? localPosition : m_parent.position + Vector3.Scale( m_parent.lossyScale, localPosition ); }
			set
			{
				Vector3 l_offset = m_parent == null ? value : value - m_parent.position;
				Vector3 l_scale = m_parent == null ? new Vector3( 1, 1, 1 ) : m_parent.lossyScale;
				localPosition = new Vector3( l_offset.x / l_scale.x, l_offset.y / l_scale.y, l_offset.z / l_scale.z );
			}
		}

		public Transform Find( string l_name )
		{
			return m_children.Find( l_child => l_child.gameObject.name == l_name );
		}
	}
}
