/*
 * Plays the game through Program.Run commands and checks the report line, PlayerPrefs and the
 * objects left behind. A click on a level button reports the battle at once, since the host loads
 * a changed scene at the end of that same frame.
 */
using UnityEngine;
using Xunit;

// One class, so that no two tests share the engine's static state at once.
public class GameTests {

	/// <summary>
	/// Engine state is static and outlives each test, so the screen size, timeScale and CurrentGUI
	/// are set back here.
	/// </summary>
	public GameTests()
	{
		PlayerPrefs.SetInt("CurrentGUI", (int) GUINames.LEVELS);
		Time.timeScale = 1;
		Program.Load("LevelSelect");
		Program.Run("screen 1280 800");
	}

	/// <summary>
	/// Valid only in the battle scene; elsewhere Find gives null.
	/// </summary>
	static MyShipController Ship { get { return GameObject.Find("MyShip").GetComponent<MyShipController>(); } }

	/// <summary>
	/// The twentieth hit ends the battle; its report names LevelSelect but shows nothing, because
	/// Load clears GUI.shown after that frame's OnGUI, so one more frame draws the result screen.
	/// </summary>
	static string HitUntilTheMissionFails()
	{
		for(int i = 0; i < 19; i++)
			Assert.StartsWith("Main", Program.Run("hit"));
		Assert.StartsWith("LevelSelect", Program.Run("hit"));
		return Program.Run("wait 1");
	}

	[Fact]
	public void LevelMapScalesItsButtonsToTheScreen()
	{
		PlayerPrefs.SetInt("CurrentLevel", 0);
		Program.Run("screen 1920 1200");
		Assert.StartsWith("LevelSelect [MainMap", Program.Run("click 140 140"));
		Assert.Equal(0, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.StartsWith("Main", Program.Run("click 300 300"));
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentLevel"));
		Program.Load("LevelSelect");
		Assert.StartsWith("Main", Program.Run("click 1100 800"));
		Assert.Equal(3, PlayerPrefs.GetInt("CurrentLevel"));
	}

	[Fact]
	public void FailedMissionRetreatsWithFullAmmoOrAborts()
	{
		Program.Run("click 350 550");
		Program.Run("tap");
		Assert.Equal(19, GameModel.getInstance().NoOfNormalAmmo);
		Assert.Equal("LevelSelect [MissionFailedMsg RetreatButton AbortButton]", HitUntilTheMissionFails());
		// The click at 400,620 retreats into battle with ammo refilled to 20 and 5 and
		// CurrentLevel 2; the one at 700,620 below aborts to the map.
		Assert.Contains("ammo 20/5", Program.Run("click 400 620"));
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevel"));
		HitUntilTheMissionFails();
		Program.Run("click 700 620");
		Assert.Equal((int) GUINames.LEVELS, PlayerPrefs.GetInt("CurrentGUI"));
		Assert.StartsWith("LevelSelect [MainMap", Program.Run("wait 1"));
	}

	[Fact]
	public void AccomplishedMissionGoesToTheNextLevelOrAborts()
	{
		PlayerPrefs.SetInt("CurrentGUI", (int) GUINames.MISSON_ACCOMPLISHED_MESSAGE);
		PlayerPrefs.SetInt("CurrentLevel", 2);
		Program.Load("LevelSelect");
		Assert.Equal("LevelSelect [MissionSuccessMsg AbortButton NextMissonButton]", Program.Run("wait 1"));
		Assert.StartsWith("Main", Program.Run("click 700 620"));
		Assert.Equal(3, PlayerPrefs.GetInt("CurrentLevel"));
		Program.Load("LevelSelect");
		Program.Run("click 400 620");
		Assert.StartsWith("LevelSelect [MainMap", Program.Run("wait 1"));
	}

	[Fact]
	public void TiltDrivesAndTurnsTheBoatWithinItsBounds()
	{
		Program.Run("click 200 200");
		Assert.Contains("speed 0.4 velocity (0, 0, 0.4) turn (0, 0.2, 0)", Program.Run("tilt 0.4 -0.2"));
		Assert.Contains("speed 20 velocity (0, 0, 20) turn (0, 0.2, 0)", Program.Run("wait 60"));
		Assert.Contains("speed 20 velocity (0, 0, 20) turn (0, 0.2, 0)", Program.Run("tilt 2 -2"));
		Ship.transform.position = new Vector3(0, 9, 0);
		Program.Run("wait 1");
		// The boat's height is held between 2 and 5: 9 is brought down to 5 and 0 up to 2 within
		// one frame.
		Assert.Equal(5, Ship.transform.position.y);
		Ship.transform.position = Vector3.zero;
		Program.Run("wait 1");
		Assert.Equal(2, Ship.transform.position.y);
	}

	[Fact]
	public void DragAimsTheCannonWithinItsBounds()
	{
		Program.Run("click 200 200");
		Assert.Contains("aim (1, 0.5)", Program.Run("drag 10 5"));
		Vector3 aimed = Ship.MyCannon.transform.up;
		Assert.NotEqual(Vector3.up, aimed);
		// Drags this far leave both the aim total and the cannon's direction as they were.
		Assert.Contains("aim (1, 0.5)", Program.Run("drag 500 0"));
		Assert.Contains("aim (1, 0.5)", Program.Run("drag 0 -340"));
		Assert.Equal(aimed, Ship.MyCannon.transform.up);
	}

	[Fact]
	public void DoubleTapFiresTheSelectedAmmo()
	{
		Program.Run("click 200 200");
		// Shots counts plays of the CannonFireSound that each Load builds anew, so it restarts at
		// 0 after the Load below.
		Assert.Contains("ammo 20/5 aim (0, 0) balls 1 shots 1", Program.Run("tap"));
		Program.Load("LevelSelect");
		Program.Run("click 350 550");
		Ship.MyCannon.transform.rotation = Quaternion.AngleAxis(90, Vector3.forward);
		Assert.Contains("ammo 19/5 aim (0, 0) balls 1 shots 1", Program.Run("tap"));
		GameObject ball = GameObject.Find("CannonBall(Clone)");
		Assert.Equal("ThrownBall", ball.tag);
		Assert.False(ball.rigidbody.isKinematic);
		// AngleAxis(90, forward) turns the cannon's up from (0, 1, 0) to (-1, 0, 0), so the ball
		// flies along negative x.
		Assert.Equal("(-100, 0, 0)", ball.rigidbody.velocity.ToString());
		Assert.Contains("ammo 19/5 aim (0, 0) balls 1 shots 1", Program.Run("tap"));
		Program.Run("power");
		Program.Run("wait 16");
		Assert.Contains("ammo 19/4 aim (0, 0) balls 2 shots 2", Program.Run("tap"));
		Assert.Equal("ThrownPowerBall", GameObject.Find("CannonBallBlue(Clone)").tag);
	}

	[Fact]
	public void OutOfAmmoStopsTimeUntilResumed()
	{
		Program.Run("click 350 550");
		GameModel.getInstance().NoOfNormalAmmo = 0;
		Assert.StartsWith("Main [AmmoAskForm ResumeButton]", Program.Run("tap"));
		// With timeScale 0 each frame's deltaTime is 0, so Time.time stands still until Resume
		// sets it back to 1.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(GUINames.AMMOASKFORM, Ship.gameObject.GetComponent<GUIModel>().CurrentGUI);
		Program.Run("click 600 620");
		Assert.Equal(1, Time.timeScale);
		Assert.StartsWith("Main []", Program.Run("wait 1"));
	}

	[Fact]
	public void ClampAngleWrapsByOneTurnThenClamps()
	{
		Assert.Equal(-40, MyShipController.ClampAngle(-400, -90, 90));
		Assert.Equal(40, MyShipController.ClampAngle(400, -90, 90));
		Assert.Equal(-90, MyShipController.ClampAngle(-200, -90, 90));
		// -800 is moved by one turn only, to -440, and then clamped to -360.
		Assert.Equal(-360, MyShipController.ClampAngle(-800, -360, 360));
	}
}
