/*
 * Plays the BoyWithBall and Car scenes through typed commands and checks positions, popups and
 * scores at set moments. The base constructor first loads BoyWalk, so every test reaches the later
 * scenes from there. Run, On, Until and Obj come from GameTest, and Score comes through the static
 * import of WalkingGameTests. Many checks come in pairs, one just before and one just after a
 * short wait, to pin when a popup appears. In J19 the area popup is absent at 3.9 s and present at
 * 4.1 s.
 */
using UnityEngine;
using Xunit;
using static WalkingGameTests;

// The walking game's parts 2 and 3 (scenes BoyWithBall and Car), jobs J19-J21, reached as in the game with the
// walking controller kept from BoyWalk. Layouts in example/Scenes/BoyWithBall.cs and Car.cs.
public class BallAndCarTests : GameTest
{
	/// <summary>
	/// These commands run before any test body, so each test starts 0.1 s into BoyWalk.
	/// </summary>
	public BallAndCarTests() : base("load BoyWalk", "wait 0.1") { }

	/// <summary>
	/// Both properties read the level controller's singleton at each call, so they follow whichever
	/// scene instance is current.
	/// </summary>
	static Vector3 Boy { get { return BallBoyLevelConroller.Instance.BallBoy.currentPosition; } }
	static Vector3 Car { get { return BallBoyLevelConroller.Instance.Car.currentPosition; } }

	[Fact]
	public void J19_RoadBringsTheCarAndItsPopupParkEndsWellDone()
	{
		Run("load BoyWithBall", "wait 3.9");
		Assert.False(On("ChooseAreaToPlayPopup"));
		Assert.True(Boy.z > 31);
		Run("wait 0.2");
		Assert.True(On("ChooseAreaToPlayPopup"));
		// Assert.Equal uses Vector3.Equals, which compares exactly, unlike Unity's tolerant ==.
		// The boy must stand exactly at (56, 0, 20).
		Assert.Equal(new Vector3(56, 0, 20), Boy);
		Run("click RoadButton", "wait 1.5");
		Assert.True(Car.z < 40);
		// Until steps frames, at most 3600, until the cross mark exists. The test then does not
		// depend on how long the car takes.
		Until("CrossMark");
		Run("wait 1.1");
		Assert.True(On("DontPlayCloseToRoadPopup"));
		Run("wait 1.5", "click ContinueButton");
		// The road choice leaves -10. The park choice below adds 100, giving 90.
		Assert.Equal(-10, Score);
		Run("wait 4.1", "click ParkButton", "wait 2.3");
		Assert.True(Boy.x <= 49.5f);
		Assert.Equal(90, Score);
		Run("wait 2.6");
		Assert.False(On("WellDonePopup"));
		Run("wait 0.1");
		Assert.True(On("WellDonePopup"));
		// The timer text is read when well done shows and compared 2 s later, so the countdown
		// must have stopped.
		string left = HUD.Instance.timerText.text;
		Run("wait 2");
		Assert.Equal(left, HUD.Instance.timerText.text);
		Run("click RestartButton", "wait 0.1");
		Assert.True(On("SimpleIsoObjectController"));
	}

	[Fact]
	public void J20_BetweenParkedCarsShowsItsPopupAndTheWalkStartsOver()
	{
		// MoveBoyToRoad runs at 2 s, before the 4 s area popup. The parked-cars popup is expected
		// instead, and the walk starts over after Continue.
		Run("load BoyWithBall", "wait 2", "call BallBoyLevelConroller MoveBoyToRoad", "wait 3");
		Assert.True(On("ParkerCarsPopup"));
		Assert.False(On("ChooseAreaToPlayPopup"));
		Run("click ContinueButton", "wait 3.9");
		Assert.Equal(-10, Score);
		Assert.True(Boy.z > 31);
		Run("wait 0.2");
		Assert.True(On("ChooseAreaToPlayPopup"));
	}

	[Fact]
	public void J21_TheBoyWalksToTheCarBucklesUpAndTheCarSlowsAtTheSchool()
	{
		Run("load Car", "wait 0.1");
		var boy = Level2Controller.Instance.Boy;
		Run("click ContinueButton", "wait 3.9");
		Assert.False(On("WearSeatBeltPopup"));
		Run("wait 0.2");
		Assert.True(On("WearSeatBeltPopup"));
		Assert.Equal(boy.SeatingInCar, boy.GetComponent<SpriteRenderer>().sprite);
		Run("click BoardButton", "click ContinueButton", "wait 1");
		Assert.Equal(100, Score);
		// The third argument is a precision in decimal places, so z must round to 5.0.
		Assert.Equal(5, boy.transform.position.z, 1);
		Run("wait 2.1", "click SlowButton");
		Assert.Equal(200, Score);
		Assert.False(Level2Controller.Instance.Car.IsMovingFast);
		Assert.True(On("WellDonePopup"));
	}

	[Fact]
	public void J21_SkippingTheBeltAndTheSlowDownTakeTenEach()
	{
		// Skipping the belt and then the slow-down costs 10 each, giving -20.
		Run("load Car", "wait 0.1", "click ContinueButton", "wait 4.1",
			"click ContinueButton", "wait 3.1", "click SkipButton");
		Assert.Equal(-20, Score);
		Assert.True(On("WellDonePopup"));
	}

	[Fact]
	public void Faults_OneCarAWalkAndThePopupsFreezeTheBoy()
	{
		Run("load BoyWithBall", "wait 4.5");
		Assert.Equal(new Vector3(56, 0, 20), Boy);
		Run("click RoadButton", "wait 1.5");
		float z = Car.z;
		Run("wait 0.5");
		// The car must gain more than 4 units toward smaller z in half a second.
		Assert.True(Car.z < z - 4);
		Until("CrossMark");
		Assert.Equal(new Vector3(63, 0, 60), Car);
		Run("wait 1");
		// One second after the cross mark the boy is still at his stop point.
		Assert.Equal(new Vector3(56, 0, 20), Boy);
		Run("wait 1.5", "click ContinueButton", "wait 4.1", "click RoadButton");
		Until("DontPlayCloseToRoadPopup");
		Assert.True(On("DontPlayCloseToRoadPopup"));
	}

	[Fact]
	public void Faults_TheRuleReportedBeforeAndAfterTheAreaChoice()
	{
		Run("load BoyWithBall", "wait 1", "call BallBoyLevelConroller MoveBoyToRoad");
		Until("ParkerCarsPopup");
		Run("click ContinueButton", "wait 4.1");
		Assert.True(On("ChooseAreaToPlayPopup"));
		Run("click RoadButton");
		Until("DontPlayCloseToRoadPopup");
		// MoveBoyToRoad is called again after the area choice, so the rule fires a second time.
		// Only the road popup may show then, not the parked-cars one.
		Run("wait 1.5", "click ContinueButton", "wait 1", "call BallBoyLevelConroller MoveBoyToRoad");
		Until("CrossMark");
		Run("wait 1.1");
		Assert.True(On("DontPlayCloseToRoadPopup"));
		Assert.False(On("ParkerCarsPopup"));
	}
}
