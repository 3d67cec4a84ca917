/*
 * Builds each scene's objects in code. Play.Start hands Build to Host.m_buildScene, and Host.Load
 * calls it with m_loading set, so AddComponent holds back Awake until the whole scene exists.
 * Splash, Menu, Controls and Credits each get one scripted object. Level1 and Level2 share
 * BuildLevel and differ only in the level each leads to. Positions are chosen so that bodies start
 * resting on the floor's top at y -1.
 */
using UnityEngine;

/// <summary>
/// The editor's part: builds each scene's objects in code, as its scene file would hold them, with blank art
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The order sets each icon's x on the action bar as i - 5.5, so the twelve slots run from -5.5
	/// to 5.5, centred on the bar.
	/// </summary>
	public static readonly string[] m_actions = { "Attack", "Bite", "Hiss", "Stare", "Ignore", "Sit", "Sleep", "KnockOver", "Eat", "Lick", "Barf", "Poop" };

	/// <summary>
	/// Builds the named scene
	/// </summary>
	/// <param name="l_name">The scene's name.</param>
	public static void Build( string l_name )
	{
		// A name with no case builds nothing, so Host.Load, which has already cleared the scene,
		// leaves it empty.
		switch( l_name )
		{
			case "Splash":
				Make( "SplashScreen", 0, 0 ).AddComponent<SplashScreen>();
				break;
			case "Menu":
				Menu l_menu = Make( "Menu", 0, 0 ).AddComponent<Menu>();
				l_menu.m_catLeft = Sprite( "CatLeft", -8, 0, null );
				l_menu.m_catRight = Sprite( "CatRight", 8, 0, null );
				l_menu.m_paws = Sprite( "Paws", 0, 0, null );
				l_menu.m_title = Sprite( "Title", 0, 3, null );
				l_menu.m_buttonStyle = new GUIStyle();
				break;
			case "Controls":
				// Controls leads to Level1, Level1's world leads to Level2, and Level2's leads to
				// Credits.
				Make( "NextLevel", 0, 0 ).AddComponent<NextLevel>().m_nextLevel = "Level1";
				break;
			case "Level1":
				BuildLevel( "Level2" );
				break;
			case "Level2":
				BuildLevel( "Credits" );
				break;
			case "Credits":
				Make( "BackToMenu", 0, 0 ).AddComponent<BackToMenu>();
				break;
		}
	}

	/// <summary>
	/// A level: the floor, a platform above the cat's start, the spots along the floor and a person on the right
	/// </summary>
	private static void BuildLevel( string l_nextLevel )
	{
		World l_world = Make( "_World", 0, 0, null, "_World" ).AddComponent<World>();
		l_world.m_nextLevel = l_nextLevel;
		l_world.m_totalPoints = 5;
		l_world.m_catiitudePointsStyle = new GUIStyle();
		l_world.m_barfObject = Dropping( "Barf" );
		l_world.m_poopObject = Dropping( "Poop" );

		// The floor is 2 high and centred at -2, so its top is at -1. This 0.5-high box at -0.75
		// has its bottom there, and so do the vase and the person.
		Rigidbody2D l_cat = Body( "Cat", 0, -0.75f, 1, 0.5f, "Cat" );
		l_cat.gameObject.AddComponent<Animator>();
		l_cat.gameObject.AddComponent<Cat>();
		// These offsets are local and get scaled by the cat's scale, so a negative x scale mirrors
		// BarfPoint and PoopPoint to the other side.
		Make( "Grounded", 0, -0.35f, l_cat.transform );
		Make( "BarfPoint", 0.5f, 0.1f, l_cat.transform );
		Make( "PoopPoint", -0.5f, 0, l_cat.transform );

		Transform l_actionBar = Make( "ActionBar", 0, 4 ).transform;
		for( int i = 0; i < m_actions.Length; i++ )
		{
			Sprite( "DisabledTexture", 0, 0, Make( "Action_" + m_actions[i], i - 5.5f, 0, l_actionBar ).transform ).GetComponent<SpriteRenderer>().enabled = false;
		}

		int l_ground = LayerMask.NameToLayer( "Ground" );
		Box( "Floor", 0, -2, 40, 2 ).gameObject.layer = l_ground;
		// The platform's top is at 0.6, which is 0.5 plus half of 0.2.
		Box( "Platform", 0, 0.5f, 3, 0.2f, "Obstacle" ).gameObject.layer = l_ground;

		Spot<PoopLocation>( -9, -0.5f );
		Spot<BarfLocation>( -6, -0.5f );
		Spot<EatLocation>( -3, -0.5f );
		// At y 1.1 the 1-high trigger spans 0.6 to 1.6, so it sits on the platform's top rather
		// than on the floor.
		Spot<SleepLocation>( 0, 1.1f ).m_runOnce = true;
		Spot<SitLocation>( 3, -0.5f );
		// The vase at x 6.6 lies inside this spot's box, which spans 5 to 7.
		Spot<KnockOver>( 6, -0.5f ).m_objectToKnockOver = Body( "Vase", 6.6f, -0.75f, 0.3f, 0.5f );

		Rigidbody2D l_person = Body( "Person", 20, -0.2f, 0.6f, 1.6f );
		l_person.gameObject.AddComponent<SpriteRenderer>();
		l_person.gameObject.AddComponent<Animator>();
		l_person.gameObject.AddComponent<Person>().m_stateChangeTime = 2.0f;

		CameraFollow l_camera = Make( "Main Camera", 0, 0, null, "MainCamera" ).AddComponent<CameraFollow>();
		l_camera.m_minPosition = new Vector2( -6, 0 );
		l_camera.m_maxPosition = new Vector2( 6, 2 );
	}

	/// <summary>
	/// The parent is set before localPosition, so l_x and l_y are offsets from the parent, or world
	/// coordinates when the parent is null.
	/// </summary>
	private static GameObject Make( string l_name, float l_x, float l_y, Transform l_parent = null, string l_tag = "Untagged" )
	{
		GameObject l_object = new GameObject( l_name );
		l_object.tag = l_tag;
		l_object.transform.parent = l_parent;
		l_object.transform.localPosition = new Vector3( l_x, l_y, 0 );
		return l_object;
	}

	private static GameObject Sprite( string l_name, float l_x, float l_y, Transform l_parent )
	{
		GameObject l_object = Make( l_name, l_x, l_y, l_parent );
		l_object.AddComponent<SpriteRenderer>();
		return l_object;
	}

	private static BoxCollider2D Box( string l_name, float l_x, float l_y, float l_width, float l_height, string l_tag = "Untagged" )
	{
		BoxCollider2D l_box = Make( l_name, l_x, l_y, null, l_tag ).AddComponent<BoxCollider2D>();
		l_box.size = new Vector2( l_width, l_height );
		return l_box;
	}

	private static Rigidbody2D Body( string l_name, float l_x, float l_y, float l_width, float l_height, string l_tag = "Untagged" )
	{
		// A box with a Rigidbody2D moves in the physics step and is never treated as a solid that
		// other bodies land on.
		return Box( l_name, l_x, l_y, l_width, l_height, l_tag ).gameObject.AddComponent<Rigidbody2D>();
	}

	/// <summary>
	/// A spot: a trigger with an Icon that shows when the cat comes
	/// </summary>
	private static T Spot<T>( float l_x, float l_y ) where T : Location, new()
	{
		BoxCollider2D l_box = Box( typeof( T ).Name, l_x, l_y, 2, 1, "Locations" );
		l_box.isTrigger = true;
		// Alpha 0 keeps the icon invisible until a script raises it.
		Sprite( "Icon", 0, 1, l_box.transform ).GetComponent<SpriteRenderer>().color = new Color( 1, 1, 1, 0 );
		return l_box.gameObject.AddComponent<T>();
	}

	/// <summary>
	/// A barf or poop prefab: out of the scene until the cat drops a copy
	/// </summary>
	private static GameObject Dropping( string l_tag )
	{
		Rigidbody2D l_body = Body( l_tag, 0, 0, 0.2f, 0.2f, l_tag );
		l_body.gameObject.AddComponent<DestroyObject>().m_lifeTime = 2.0f;
		// Taking the prefab out of Host.m_scene stops its messages, physics and finds. World keeps
		// the reference, and Instantiate puts copies of it into the scene.
		Host.Remove( l_body.gameObject );
		return l_body.gameObject;
	}
}
