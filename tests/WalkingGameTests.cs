/*
 * Plays the BoyWalk scene with timed key holds, button clicks and waits. It checks the boy's
 * position, the ScoreManager score, the last sound effect, the popups, and how many RoadSideCar
 * objects are live. At 5 units a second, a hold of t seconds moves the boy 5t, which is how the
 * expected coordinates follow from the walk times. ToSignal and ToSouthSide chain walks along the
 * route for later tests. Score, Sound and Quiz are internal so other tests can use them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UltimateIsometricToolkit.controller;
using Xunit;

// The walking game (scene BoyWalk), jobs J9-J18, played through the example's commands. The route is laid out
// in example/Scenes/BoyWalk.cs: the boy walks 5 units a second.
public class WalkingGameTests : GameTest
{
	/// <summary>
	/// Every test expects to begin on the splash screen with the timer at 03:00, as J9 checks.
	/// </summary>
	public WalkingGameTests() : base("load BoyWalk", "wait 1") { }

	internal static int Score { get { return ScoreManager.Instance.getScore_game1(); } }
	internal static AudioClip Sound { get { return AudioHandler.Instance.audioSource_effects.lastPlayed; } }
	static SimpleIsoObjectController Boy { get { return SimpleIsoObjectController.Instance; } }
	static string Timer { get { return HUD.Instance.timerText.text; } }
	static string Label(string popup) { return GameObject.Find(popup).transform.Find("ScoreText").GetComponent<Text>().text; }
	/// <summary>
	/// Counts the cars that rules send across the road; J12 and J14 expect none when the boy
	/// follows the rule.
	/// </summary>
	static int Cars { get { return Host.Objects.Count(o => o.GetComponent<RoadSideCar>() != null); } }

	/// <summary>
	/// For example, Walk("UpArrow", 3) moves the boy 15 units along x.
	/// </summary>
	static void Walk(string key, float seconds) { Run("press " + key, "wait " + seconds, "release " + key); }

	static void At(float x, float z)
	{
		// A tolerance of 0.1 either side.
		Assert.InRange(Boy.transform.position.x, x - 0.1f, x + 0.1f);
		Assert.InRange(Boy.transform.position.z, z - 0.1f, z + 0.1f);
	}

	internal static void Quiz()
	{
		// Answers all four cards right, the same clicks J9 uses to get to the tutorial.
		Run("click PlayButton", "click NextButton", "wait 0.1");
		for (int i = 1; i <= 4; i++)
			Run("click Button_right_" + i);
	}

	// To the north footpath over the look-left-right crossing, looking first, then to the signal's zone.
	static void ToSignal()
	{
		// Up for 3 seconds reaches the crossing at x 15; looking before going Left keeps the
		// LookLeftRight rule.
		Walk("UpArrow", 3);
		Run("click LookButton");
		Walk("LeftArrow", 2);
		Walk("UpArrow", 2);
	}

	// On over the signal once it is green, to the zebra-ahead point (25, 0, 0).
	static void ToSouthSide()
	{
		ToSignal();
		// 0.4 seconds of Right enters the signal zone, and 3.1 seconds covers the green delay
		// (J14: not green at 2.9, green at 3.1). The remaining 1.6 seconds make 2 seconds in all,
		// 10 units, down to z 0.
		Walk("RightArrow", 0.4f);
		Run("wait 3.1");
		Walk("RightArrow", 1.6f);
	}

	[Fact]
	public void J9_PlayNextQuizTutorialAndStartPopupStartTheLevel()
	{
		Assert.Equal("03:00", Timer);
		Assert.True(On("SplashScreen") && On("InGameController"));
		Run("click PlayButton");
		Assert.True(On("TitleScreen"));
		Run("click NextButton", "wait 0.1", "click Button_right_1", "click Button_right_2", "click Button_right_3", "click Button_right_4");
		Run("wait 2.1");
		Assert.True(On("TutorialBoyWalk"));
		Run("wait 4");
		Assert.False(On("TutorialBoyWalk"));
		Run("click ContinueButton", "wait 1.02");
		// After Continue, the timer has counted one second off three minutes.
		Assert.Equal("02:59", Timer);
		Assert.True(On("ControllerPad"));
	}

	[Fact]
	public void J10_FirstRightTicksScoreTenAndAllRightGoesOn()
	{
		PlayerPrefs.SetInt("score_game1", 50);
		Run("click PlayButton", "click NextButton", "wait 0.1");
		// The quiz score starts at 0 even though the score_game1 preference was set to 50.
		Assert.Equal(0, Score);
		var numbers = Enumerable.Range(1, 4).Select(i => GameObject.Find("Cell" + i).transform.Find("SerialNumber").GetComponent<Text>().text);
		Assert.Equal("1234", string.Concat(numbers.OrderBy(n => n)));
		Run("click Button_wrong_2");
		Assert.Equal(AudioHandler.Instance.wrongAnswer, Sound);
		Assert.True(GameObject.Find("Button_wrong_2").transform.GetChild(0).gameObject.activeSelf);
		Run("click Button_right_1", "click Button_right_1", "click Button_right_2");
		Assert.Equal(AudioHandler.Instance.rightAnswer, Sound);
		Assert.True(GameObject.Find("Button_right_1").transform.GetChild(0).gameObject.activeSelf);
		Assert.True(On("ClickEffect(Clone)"));
		// After a wrong tick on card 2, two clicks on card 1 and one on card 2 leave 10; cards 3
		// and 4 then bring 30.
		Assert.Equal(10, Score);
		Run("click Button_right_3", "click Button_right_4", "wait 1.9");
		Assert.Equal(30, Score);
		// The rules screen shows between 1.9 and 2.1 seconds after the last answer, then closes.
		Assert.True(On("RulesScreens"));
		Run("wait 0.2");
		Assert.False(On("RulesScreens"));
	}

	[Fact]
	public void J11_KeysAndHeldButtonsWalkTheBoy()
	{
		Quiz();
		Run("wait 6.1", "click ContinueButton");
		Walk("UpArrow", 1);
		At(5, 0);
		Walk("UpArrow", 2);
		Run("click LookButton", "down LeftButton", "wait 1", "up LeftButton");
		// Left moves the boy along +z: 1 second of Left from (15, 0) gives (15, 5).
		At(15, 5);
		Walk("DownArrow", 1);
		At(10, 5);
	}

	[Fact]
	public void J12_RouteTurnsTheArrowAndTheLookButtonKeepsTheRule()
	{
		var arrow = ArrowController.Instance.transform;
		// The route arrow points at 270 degrees, turns to 0 at the crossing, and is back at 270
		// once the boy is over.
		Assert.Equal(270, arrow.localRotation.eulerAngles.z, 1);
		Walk("UpArrow", 3);
		Assert.Equal(0, arrow.localRotation.eulerAngles.z, 1);
		Run("click LookButton");
		Assert.False(On("LookButton"));
		Assert.Equal(Rules.LookLeftRight, Boy.LastRuleFollowed);
		Walk("LeftArrow", 2);
		Walk("UpArrow", 1);
		Run("wait 3");
		Assert.Equal(0, Cars);
		// Once the boy is across, the rule he followed goes back to None.
		Assert.Equal(Rules.None, Boy.LastRuleFollowed);
		Assert.Equal(270, arrow.localRotation.eulerAngles.z, 1);
	}

	[Fact]
	public void J13_CrossingWithoutLookingSendsACarAndItsPopupPutsTheBoyBack()
	{
		Walk("UpArrow", 3);
		Walk("LeftArrow", 1);
		// Stepping onto the road without looking sends one car.
		Assert.Equal(1, Cars);
		Until("CrossMark");
		Assert.Equal(AudioHandler.Instance.levelFail, Sound);
		// The popup appears between 0.95 and 1.05 seconds after the cross mark, and its Continue
		// button only after that.
		Run("wait 0.95");
		Assert.False(On("LookLeftRightPopup"));
		Run("wait 0.1");
		Assert.False(On("CrossMark"));
		Assert.True(On("LookLeftRightPopup") && !On("ContinueButton"));
		Walk("LeftArrow", 1);
		// The boy cannot move while the popup is open.
		At(15, 5);
		Run("wait 1.5", "click ContinueButton");
		At(15, 0);
		// Continue puts him back at (15, 0), and the fault costs 10 points from the 100 bonus.
		Assert.Equal(90, Score);
		Walk("UpArrow", 0.5f);
		At(17.5f, 0);
	}

	[Fact]
	public void J14_SignalAheadThenGreenAfterTheDelayGivesTheBonus()
	{
		Walk("UpArrow", 3);
		Run("click LookButton");
		Walk("LeftArrow", 2);
		Walk("UpArrow", 1.4f);
		Assert.True(On("SignalAheadPopup") && On("ContinueButton"));
		Run("click ContinueButton");
		// Continue places the boy at (20, 10).
		At(20, 10);
		Walk("UpArrow", 1);
		Walk("RightArrow", 0.4f);
		Run("wait 2.9");
		Assert.False(On("GreenSignal"));
		Run("wait 0.2");
		Assert.True(On("GreenSignal"));
		Walk("RightArrow", 1.6f);
		At(25, 0);
		// The signal bonus, with the earlier 100, makes 200; the signal then goes back to red.
		Assert.Equal(200, Score);
		Assert.False(On("GreenSignal"));
		Assert.Equal(0, Cars);
	}

	[Fact]
	public void J15_OffTheZebraShowsItsPopupAndBlocksWalkingIdTwoPutsTheBoyBack()
	{
		ToSouthSide();
		Walk("UpArrow", 1.2f);
		Walk("LeftArrow", 0.4f);
		At(25, 0);
		Assert.False(On("crossOnZebraCrossingPopup"));
		// The zebra popup appears 0.4 seconds after the boy steps off the crossing, and walking is
		// blocked until Continue.
		Run("wait 0.4");
		Assert.True(On("crossOnZebraCrossingPopup"));
		Walk("UpArrow", 1);
		At(25, 0);
		Run("click ContinueButton");
		// Each step off the zebra costs 10: 200 → 190 → 180.
		Assert.Equal(190, Score);
		Walk("UpArrow", 2.8f);
		Walk("LeftArrow", 0.4f);
		Run("wait 0.6");
		Assert.True(On("crossOnZebraCrossingPopup"));
		At(39, 1);
		Run("click ContinueButton");
		Assert.Equal(180, Score);
		Walk("RightArrow", 0.4f);
		At(39, -1);
	}

	[Fact]
	public void J16_APointsTriggerGivesItsBonusOnce()
	{
		Walk("UpArrow", 2);
		// The bonus trigger is reached after 2 seconds, 10 units; crossing it again adds nothing.
		Assert.Equal(100, Score);
		Walk("DownArrow", 2);
		Walk("UpArrow", 2);
		Assert.Equal(100, Score);
	}

	[Fact]
	public void J17_TheFinishShowsWellDoneContinueWhichLoadsBoyWithBall()
	{
		Quiz();
		Run("wait 6.1", "click ContinueButton");
		ToSouthSide();
		Walk("UpArrow", 2);
		Walk("LeftArrow", 2);
		Assert.True(On("WellDoneContinuePopup"));
		// The popup shows 240 points, and the timer stays frozen while it is open.
		Assert.Equal("240", Label("WellDoneContinuePopup"));
		Assert.False(On("InGameController"));
		string left = Timer;
		Assert.NotEqual("03:00", left);
		Run("wait 2");
		Assert.Equal(left, Timer);
		Run("click ContinueButton", "wait 0.1");
		Assert.Equal("BoyWithBall", SceneManager.GetActiveScene().name);
		Assert.NotNull(Level1Controller.Instance);
	}

	[Fact]
	public void J18_WellDoneShowsTheScoreWithItsSoundAndOptionsLeaves()
	{
		// Plays the Car scene to its well-done popup through the belt and the slow-down choice.
		Run("load Car", "wait 0.1", "click ContinueButton", "wait 4.2",
			"click BoardButton", "click ContinueButton", "wait 3.2", "click SlowButton");
		Assert.Equal("200", Label("WellDonePopup"));
		Assert.Equal(AudioHandler.Instance.wellDoneAfterRules, Sound);
		Run("click OptionsButton", "wait 0.1");
		Assert.Equal("LandingPage", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void Faults_BlockedDirectionAndResetPoint()
	{
		Walk("UpArrow", 0.5f);
		Assert.Equal(5 / 60f, Boy.LastResetPosition.x, 3);
		Walk("UpArrow", 0.5f);
		Walk("LeftArrow", 0.4f);
		Until("WalkOnFootpathPopup");
		// The footpath popup's Continue waits 1.5 seconds, then puts the boy back at (5, 0).
		Run("wait 1.5", "click ContinueButton");
		At(5, 0);
		Walk("UpArrow", 2);
		Run("click LookButton");
		Walk("LeftArrow", 2);
		Walk("RightArrow", 0.5f);
		// Right from (15, 10) is blocked there, and on from (20, 10) it stops at z 9.
		At(15, 10);
		Walk("UpArrow", 1);
		Walk("RightArrow", 0.2f);
		At(20, 9);
	}

	[Fact]
	public void Faults_OneCarAtATime()
	{
		Walk("UpArrow", 1);
		Walk("LeftArrow", 0.4f);
		Walk("RightArrow", 0.4f);
		Walk("LeftArrow", 0.4f);
		// Only one car is sent while one is on the road, and it is gone once the popup shows.
		Assert.Equal(1, Cars);
		Until("WalkOnFootpathPopup");
		Assert.Equal(0, Cars);
		Run("wait 1.5", "click ContinueButton");
		Walk("LeftArrow", 0.4f);
		Assert.Equal(1, Cars);
	}

	[Fact]
	public void Faults_SignalIsGreenOnlyAfterItsDelayAndRedSendsACar()
	{
		ToSignal();
		Walk("RightArrow", 0.4f);
		Run("wait 2.5");
		// Crossing 2.9 seconds in, before the green, sends a car.
		Walk("RightArrow", 0.4f);
		Assert.Equal(1, Cars);
		Run("wait 1");
		Assert.False(On("GreenSignal"));
		Until("KnowYourSignalPopup");
		Run("wait 1.5", "click ContinueButton");
		// Continue puts the boy back at (25, 10), and the fault costs 10 from the 100 bonus.
		At(25, 10);
		Assert.Equal(90, Score);
	}
}
