using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of the game, played through the example's scenes and the engine stand-in's frames, then the rules they rest on
/// </summary>
public class JobTests
{
	/// <summary>
	/// Plays the lines in order and throws away each status line. A plain line runs five frames,
	/// while a wait runs as many frames as its seconds divided by Time.deltaTime, rounded.
	/// </summary>
	private static void Run( params string[] l_lines )
	{
		foreach( string l_line in l_lines )
		{
			Play.Line( l_line );
		}
	}

	/// <summary>
	/// Looks the cat up on every call, so after a level load it finds the new scene's cat rather
	/// than one from the old scene.
	/// </summary>
	private static Cat TheCat { get { return GameObject.Find( "Cat" ).GetComponent<Cat>(); } }
	/// <summary>
	/// Reads the value last set by SetBool, SetFloat or SetTrigger, with a bool stored as 1 or 0. A
	/// name never set throws KeyNotFoundException.
	/// </summary>
	private static float Animated( string l_name ) { return TheCat.GetComponent<Animator>().m_values[l_name]; }
	private static float X( string l_name ) { return GameObject.Find( l_name ).transform.position.x; }
	/// <summary>
	/// Reads the alpha of the child named Icon under a spot, which is 0 when the icon is hidden and
	/// 1 when it is fully shown.
	/// </summary>
	private static float IconAlpha( string l_spot ) { return GameObject.Find( l_spot ).transform.Find( "Icon" ).GetComponent<SpriteRenderer>().color.a; }
	private static GameObject[] Tagged( string l_tag ) { return GameObject.FindGameObjectsWithTag( l_tag ); }

	[Fact]
	public void SplashLoadsMenuAfterThreeSeconds()
	{
		Play.Start( "Splash" );
		// Waiting 2.9 seconds and then 0.2 more brackets the three-second switch from both sides.
		Run( "wait 2.9" );
		Assert.Equal( "Splash", Application.loadedLevelName );
		Run( "wait 0.2" );
		Assert.Equal( "Menu", Application.loadedLevelName );
	}

	[Fact]
	public void MenuCatsSlideInAndOutInTurnWhilePawsSwing()
	{
		Play.Start( "Menu" );
		Run( "wait 0.5" );
		Assert.Equal( -5, X( "CatLeft" ), 0.3 );
		Run( "wait 0.5" );
		Assert.Equal( -2, X( "CatLeft" ), 0.3 );
		Run( "wait 1" );
		Assert.Equal( -8, X( "CatLeft" ), 0.3 );
		Assert.Equal( 8, X( "CatRight" ) );
		Run( "wait 0.5" );
		Assert.Equal( 5, X( "CatRight" ), 0.3 );
		Vector3 l_paws = GameObject.Find( "Paws" ).transform.localPosition;
		Assert.Equal( 7.5 * Math.Cos( 1.5 * 0.025 * 2.5 ), l_paws.x, 0.001 );
		Assert.Equal( 2 * Math.Sin( 5 * 0.025 * 2.5 ), l_paws.y, 0.001 );
	}

	[Fact]
	public void MenuButtonOpensControlsAndEscapeQuits()
	{
		Play.Start( "Menu" );
		// A click at the middle of the stub's 800 by 600 screen loads Controls, and one near the
		// corner does not. The click is cleared after the first of the line's five frames.
		Run( "click 10 10" );
		Assert.Equal( "Menu", Application.loadedLevelName );
		Run( "click 400 300" );
		Assert.Equal( "Controls", Application.loadedLevelName );
		Play.Start( "Menu" );
		// A word with no equals sign goes into Input.m_pressed, and GetKeyDown compares it with
		// KeyCode.Escape.ToString().
		Run( "Escape" );
		Assert.True( Application.m_quit );
	}

	[Fact]
	public void ControlsAnyPressLoadsTheFirstLevel()
	{
		Play.Start( "Controls" );
		// Any pressed word makes Input.anyKeyDown true for that frame.
		Run( "Space" );
		Assert.Equal( "Level1", Application.loadedLevelName );
	}

	[Fact]
	public void CatWalksAtItsMaxSpeedFacingItsWay()
	{
		Play.Start( "Level1" );
		Run( "Move=1", "wait 1" );
		Assert.Equal( 1.1, X( "Cat" ), 0.05 );
		Assert.Equal( 1, Animated( "Speed" ) );
		Assert.True( TheCat.transform.localScale.x > 0 );
		Run( "Move=-1" );
		Assert.True( TheCat.transform.localScale.x < 0 );
	}

	[Fact]
	public void CatJumpsOntoThePlatformAndDropsThroughIt()
	{
		Play.Start( "Level1" );
		BoxCollider2D l_platform = GameObject.Find( "Platform" ).GetComponent<BoxCollider2D>();
		// Jump is an axis, so Jump=1 holds it for five frames and Jump=0 lets go. Without the
		// second line, the axis would stay at 1 through the following waits.
		Run( "Jump=1", "Jump=0" );
		Assert.False( l_platform.enabled );
		Assert.Equal( 1, Animated( "Jump" ) );
		Run( "wait 1.5" );
		Assert.True( l_platform.enabled );
		Assert.Equal( 0.85, TheCat.transform.position.y, 0.01 );
		Assert.Equal( 1, Animated( "Grounded" ) );
		Run( "Jump=-1", "Jump=0" );
		Assert.False( l_platform.enabled );
		Run( "wait 1" );
		Assert.True( l_platform.enabled );
		Assert.Equal( -0.75, TheCat.transform.position.y, 0.01 );
	}

	[Fact]
	public void ActionSetsItsTriggerAndTheActionBarShowsItCooling()
	{
		Play.Start( "Level1" );
		Transform l_cooling = GameObject.Find( "ActionBar" ).transform.Find( "Action_Hiss" ).Find( "DisabledTexture" );
		Run( "Hiss" );
		Assert.Equal( 1, Animated( "Hiss" ) );
		Assert.True( l_cooling.GetComponent<SpriteRenderer>().enabled );
		Assert.Equal( 0.92, l_cooling.localScale.y, 0.03 );
		Run( "wait 1" );
		Assert.False( l_cooling.GetComponent<SpriteRenderer>().enabled );
	}

	[Fact]
	public void BarfDropsTheHairballAndLickGivesItBack()
	{
		Play.Start( "Level1" );
		Run( "Barf" );
		Assert.Equal( 0.5, Assert.Single( Tagged( "Barf" ) ).transform.position.x, 0.01 );
		Run( "wait 6" );
		Assert.False( TheCat.GetAction( "Barf" ).m_enabled );
		// Lick sets the Barf action's HairBall only while Lick is active, so Barf turns on again
		// somewhere between 4.8 and 5.1 seconds after the press.
		Run( "Lick", "wait 4.8" );
		Assert.False( TheCat.GetAction( "Barf" ).m_enabled );
		Run( "wait 0.3" );
		Assert.True( TheCat.GetAction( "Barf" ).m_enabled );
	}

	[Fact]
	public void PoopDropsAndEatingInTheEatSpotFillsTheCat()
	{
		Play.Start( "Level1" );
		Run( "Poop" );
		Assert.Equal( -0.5, Assert.Single( Tagged( "Poop" ) ).transform.position.x, 0.01 );
		Run( "Move=-1", "wait 2.8", "Move=0" );
		Assert.False( ( ( Poop )TheCat.GetAction( "Poop" ) ).Full );
		Run( "Eat" );
		Assert.True( ( ( Poop )TheCat.GetAction( "Poop" ) ).Full );

		// A barf lying in the spot leaves the Eat pressed as the cat steps in to the cat
		Play.Start( "Level1" );
		// Move=-1 Eat sets the axis and the press in the same frame, so the cat steps in while Eat
		// is still pressed.
		Run( "Poop", "Move=-1", "wait 1.24", "Move=0", "wait 1", "Barf", "wait 0.5", "Move=-1 Eat", "wait 0.5" );
		Assert.True( ( ( Poop )TheCat.GetAction( "Poop" ) ).Full );
	}

	[Fact]
	public void PoopAndBarfInTheirSpotsPayAndHideTheIcon()
	{
		Play.Start( "Level1" );
		Run( "Move=-1", "wait 8.8", "Move=0", "Poop" );
		Assert.Equal( 1, TheCat.m_catiitudePoints );
		Assert.Equal( 0, IconAlpha( "PoopLocation" ) );
		Run( "Move=1", "wait 2.8", "Move=0", "Barf" );
		Assert.Equal( 2, TheCat.m_catiitudePoints );
		Assert.Equal( 0, IconAlpha( "BarfLocation" ) );
	}

	[Fact]
	public void SleepAndSitInTheirSpotsPay()
	{
		Play.Start( "Level1" );
		Run( "Jump=1", "Jump=0", "wait 1.5", "Sleep" );
		Assert.Equal( 1, TheCat.m_catiitudePoints );
		Run( "Jump=-1", "Jump=0", "wait 1", "Move=1", "wait 2.8", "Move=0", "Sit" );
		Assert.Equal( 2, TheCat.m_catiitudePoints );

		// A poop or barf lying in the spot leaves the action pressed as the cat steps in to the cat
		Play.Start( "Level1" );
		// Jump=1 Sleep both holds the jump and presses Sleep on the jump's first frame.
		Run( "Jump=1", "Jump=0", "wait 1.5", "Poop", "wait 0.5", "Jump=-1", "Jump=0", "wait 1", "Jump=1 Sleep", "Jump=0", "wait 1.5" );
		Assert.Equal( 1, TheCat.m_catiitudePoints );
		Run( "Jump=-1", "Jump=0", "wait 1", "Move=1", "wait 1.24", "Move=0", "wait 1", "Barf", "wait 0.5", "Move=1 Sit", "wait 0.5" );
		Assert.Equal( 2, TheCat.m_catiitudePoints );
	}

	[Fact]
	public void KnockOverPaysAndPushesTheObject()
	{
		Play.Start( "Level1" );
		Run( "Move=1", "wait 5.8", "Move=0", "KnockOver" );
		Assert.Equal( 1, TheCat.m_catiitudePoints );
		Rigidbody2D l_vase = GameObject.Find( "Vase" ).GetComponent<Rigidbody2D>();
		Assert.True( l_vase.velocity.x > 0 );
		Assert.True( l_vase.angularVelocity > 0 );
	}

	[Fact]
	public void SpotIconFadesInWhileTheCatIsThere()
	{
		Play.Start( "Level1" );
		Run( "Move=1", "wait 1.5" );
		Assert.InRange( IconAlpha( "SitLocation" ), 0.2, 0.8 );
		Run( "wait 0.4" );
		Assert.Equal( 1, IconAlpha( "SitLocation" ) );
		Run( "wait 3" );
		Assert.Equal( 0, IconAlpha( "SitLocation" ) );
	}

	[Fact]
	public void HudDrawsThePointsWithABlackOutline()
	{
		Play.Start( "Level1" );
		Run( "wait 0.1" );
		Assert.All( GUI.m_labels, l_label => Assert.Equal( "Catiitude Points: 0/5", l_label.text ) );
		// Labels stay in drawing order, so four black copies offset by one unit around (10,10)
		// come first and the white one is drawn last, on top.
		Assert.Equal( new[] { ( 11f, 10f ), ( 9f, 10f ), ( 10f, 11f ), ( 10f, 9f ), ( 10f, 10f ) }, GUI.m_labels.Select( l_label => ( l_label.rect.x, l_label.rect.y ) ) );
		Assert.Equal( new[] { Color.black, Color.black, Color.black, Color.black, Color.white }, GUI.m_labels.Select( l_label => l_label.color ) );
	}

	[Fact]
	public void LevelEndsAtItsTotalAndEscapeOpensTheCredits()
	{
		Play.Start( "Level1" );
		Run( "Move=1", "wait 2.8", "Move=0" );
		// With a total of 5, as the HUD's 0/5 shows, four Sits spaced by one-second waits leave
		// the level running and the fifth one loads Level2.
		for( int i = 0; i < 4; i++ )
		{
			Run( "Sit", "wait 1" );
		}
		Assert.Equal( "Level1", Application.loadedLevelName );
		Run( "Sit" );
		Assert.Equal( "Level2", Application.loadedLevelName );
		Run( "Escape" );
		Assert.Equal( "Credits", Application.loadedLevelName );
	}

	[Fact]
	public void CreditsReturnToTheMenuAfterTenSeconds()
	{
		Play.Start( "Credits" );
		Run( "wait 9.9" );
		Assert.Equal( "Credits", Application.loadedLevelName );
		Run( "wait 0.2" );
		Assert.Equal( "Menu", Application.loadedLevelName );
	}

	[Fact]
	public void CameraFollowsTheCatPastItsMarginWithinItsBounds()
	{
		Play.Start( "Level1" );
		Run( "Move=1", "wait 0.8" );
		Assert.Equal( 0, X( "Main Camera" ) );
		Run( "wait 2" );
		Assert.Equal( X( "Cat" ) - 1, X( "Main Camera" ), 0.1 );
		Run( "wait 6" );
		Assert.Equal( 6, X( "Main Camera" ) );
	}

	[Fact]
	public void PersonWalksAsItDrawsAndIsDrawnInFrontOfACatAbove()
	{
		Play.Start( "Level1" );
		Person l_person = GameObject.Find( "Person" ).GetComponent<Person>();
		Run( "wait 1" );
		for( int i = 0; i < 6; i++ )
		{
			float l_speed = l_person.rigidbody2D.velocity.x;
			float l_facing = l_person.transform.localScale.x;
			// Above 13 the person moves left with a positive x scale, below 7 it moves right
			// facing the other way, and in between it stands still. The check runs every two
			// seconds.
			if( l_person.m_value > 13 )
			{
				Assert.True( l_speed < 0 && l_facing > 0 );
			}
			else if( l_person.m_value < 7 )
			{
				Assert.True( l_speed > 0 && l_facing < 0 );
			}
			else
			{
				Assert.Equal( 0, l_speed );
			}
			Run( "wait 2" );
		}
		Assert.Equal( 2, l_person.GetComponent<SpriteRenderer>().sortingOrder );
		Run( "Jump=1", "Jump=0", "wait 1.5" );
		// When the cat is up on the platform, the person's sprite order rises from 2 to 5.
		Assert.Equal( 5, l_person.GetComponent<SpriteRenderer>().sortingOrder );
	}

	[Fact]
	public void DroppedThingSettlesThenGoes()
	{
		Play.Start( "Level1" );
		Run( "Poop", "wait 0.5" );
		// The poop turns kinematic within half a second, is still there at 1.8 seconds and is gone
		// by 2.0.
		Assert.True( Assert.Single( Tagged( "Poop" ) ).GetComponent<Rigidbody2D>().isKinematic );
		Run( "wait 1.3" );
		Assert.Single( Tagged( "Poop" ) );
		Run( "wait 0.2" );
		Assert.Empty( Tagged( "Poop" ) );
	}

	[Fact]
	public void PressesOfActionsNotReadyDoNothing()
	{
		Play.Start( "Level1" );
		// The second Sit comes while the action is not ready, so only one point is paid.
		Run( "Move=1", "wait 2.8", "Move=0", "Sit", "Sit" );
		Assert.Equal( 1, TheCat.m_catiitudePoints );
		// The first barf and poop are gone before the six-second wait ends, and the second
		// presses, made while not ready, drop nothing, so both tags are empty.
		Run( "Barf", "Poop", "wait 6", "Barf", "Poop" );
		Assert.Empty( Tagged( "Barf" ) );
		Assert.Empty( Tagged( "Poop" ) );
	}

	[Fact]
	public void ActionsPayOnlyInTheirOwnSpot()
	{
		Play.Start( "Level1" );
		// KnockOver at the starting spot pays nothing, and Sleep in the sit spot pays nothing
		// either.
		Run( "KnockOver" );
		Assert.Equal( 0, TheCat.m_catiitudePoints );
		Run( "Move=1", "wait 2.8", "Move=0", "Sleep" );
		Assert.Equal( 0, TheCat.m_catiitudePoints );
	}

	[Fact]
	public void RunOnceSpotPaysOnceAndKeepsItsIconHidden()
	{
		Play.Start( "Level1" );
		Run( "Jump=1", "Jump=0", "wait 1.5", "Sleep", "wait 1", "Sleep" );
		Assert.Equal( 1, TheCat.m_catiitudePoints );
		// Jumping back onto the platform and landing at 0.85 shows the sleep spot's icon stays
		// hidden once its single payment is made.
		Run( "Jump=-1", "Jump=0", "wait 1", "Jump=1", "Jump=0", "wait 1.5" );
		Assert.Equal( 0.85, TheCat.transform.position.y, 0.01 );
		Assert.Equal( 0, IconAlpha( "SleepLocation" ) );
	}
}
