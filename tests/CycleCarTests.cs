/*
 * Drives the CycleCar scene through typed commands and reads the game-2 score, object states and
 * the player's z. Multi-line command strings are split on '\n' by GameTest.Run. Ride brings a test
 * to the start of the ride, and most tests then time events from there. At about 5 units per
 * second, the player reaches z 10 two seconds after Continue.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// J22-J27: the cycle and car game (scene CycleCar), played through the example's typed commands.
public class CycleCarTests : GameTest
{
	/// <summary>
	/// True only when the popup's child named "Popup" and all its parents are active.
	/// </summary>
	static bool Shown(string popup) { return Obj(popup).transform.Find("Popup").gameObject.activeInHierarchy; }
	/// <summary>
	/// Takes the last object named Piece n, where Obj takes the first. Its Text being enabled means
	/// the target was revealed.
	/// </summary>
	static Text Target(int n) { return Host.Objects.Last(o => o.name == "Piece" + n).GetComponent<Text>(); }
	static int Score { get { return ScoreManager.Instance.getScore_game2(); } }
	static float Z { get { return Obj("PlayerCarController").transform.position.z; } }

	// Play, the quiz all right, the tutorial, Continue: the cycle rides from z 0.
	internal static void Ride()
	{
		// Four right answers score 40, the tutorial runs during the 7 s wait, and Continue starts
		// the ride.
		Run("load CycleCar\nwait 1\nclick PlayButton\nwait 1\nclick Button_right_1\nclick Button_right_2\n" +
			"click Button_right_3\nclick Button_right_4\nwait 7\nclick ContinueButton");
	}

	[Fact]
	public void J22_QuizTutorialAndSafeRidePopupStartTheRide()
	{
		Run("load CycleCar\nwait 1");
		// The timer shows 02:00 before Play and 01:58 two seconds after Continue.
		Assert.Equal("02:00", Obj("TimerText").GetComponent<Text>().text);
		Run("click PlayButton\nwait 1\nclick Button_right_1\nclick Button_right_2\nclick Button_right_3\nclick Button_right_4");
		Assert.Equal(40, Score);
		Run("wait 2.1");
		Assert.Equal("wellDoneAfterRules", AudioHandler.Instance.audioSource_effects.lastPlayed.name);
		Assert.False(Obj("CycleRuleScreen").activeSelf);
		Assert.True(Obj("TutorialCycle").activeSelf);
		Run("wait 4");
		Assert.False(Obj("TutorialCycle").activeSelf);
		Run("click ContinueButton\nwait 2");
		Assert.Equal("01:58", Obj("TimerText").GetComponent<Text>().text);
		Assert.True(Obj("BrakeButton").activeSelf && Obj("AcceleratorButton").activeSelf);
		// Z of about 10 after 2 s of riding means about 5 units per second.
		Assert.InRange(Z, 9.9f, 10.1f);
	}

	[Fact]
	public void J23_FastThroughTheIntersectionStopsWithSlowDownPopup()
	{
		Ride();
		// Nine seconds into the ride the intersection notification shows. The cross mark follows
		// 1.5 s later.
		Run("wait 9");
		Assert.Equal("Slow down on Intersection.", Obj("NotificationText").GetComponent<Text>().text);
		Assert.True(Obj("NotificationText").transform.localScale.x > 0);
		Run("wait 1.5");
		Assert.True(Obj("CrossMark").activeSelf);
		float stop = Z;
		Run("wait 2");
		// The player must not move for 2 s after the cross mark.
		Assert.Equal(stop, Z);
		Assert.Equal(Vector3.zero, Obj("NotificationText").transform.localScale);
		Assert.True(Shown("CycleSlowDownPopup"));
		Assert.StartsWith("Slowdown at intersections!", Obj("Message").GetComponent<Text>().text);
		Run("click ContinueButton\nwait 1");
		// 40 from the quiz minus 10 for the intersection gives 30.
		Assert.Equal(30, Score);
		// After Continue the ride resumes at more than 4 units per second.
		Assert.True(Z > stop + 4);
	}

	[Fact]
	public void J24_RulePopupsTakeTenAndRideOn()
	{
		Ride();
		// Each entry packs the key passed to ShowPopup and the name of that popup's object, split
		// on the space.
		foreach (var p in new[] { "KeepLeft CycleKeepLeftPopup", "RideInCycleLane RideInCycleLanePopup", "MainTainSafeDistance CycleSafeDistancePopup" })
		{
			var w = p.Split(' ');
			Run("call UIHandler ShowPopup " + w[0] + "\nwait 2.6");
			Assert.True(Shown(w[1]));
			Run("click ContinueButton");
			Assert.False(Obj(w[1]).activeSelf);
		}
		// Three popups at minus 10 each bring 40 down to 10.
		Assert.Equal(10, Score);
		Assert.False(UIHandler.Instance.PopupShown);
		float z = Z;
		Run("wait 1");
		Assert.True(Z > z + 4);
	}

	[Fact]
	public void J25_PhoneAndLoudMusicAnswers()
	{
		Ride();
		// Accepting the call keeps the player stopped and costs 10, from 40 to 30. Declining the
		// next call adds 100, giving 130.
		Run("call UIHandler showPopup_phoneCall\nclick AcceptButton");
		Assert.StartsWith("Do Not\nuse cell phones", Obj("Title").GetComponent<Text>().text);
		float z = Z;
		Run("wait 1\nclick ContinueButton");
		Assert.Equal(z, Z);
		Assert.Equal(30, Score);
		Run("call UIHandler showPopup_phoneCall\nclick DeclineButton");
		Assert.Equal(130, Score);
		// The low-volume answer scores 100 between 1.4 s and 1.6 s after the slide, giving 230,
		// and closes the popup.
		Run("call UIHandler showPopup_LoudMusic\nslide VolumeSlider 0.1\nwait 1.4");
		Assert.Equal(130, Score);
		Run("wait 0.2");
		Assert.Equal(230, Score);
		Assert.False(Obj("LoudMusicPopup").activeSelf);
		Run("call UIHandler showPopup_LoudMusic\nslide VolumeSlider 0.9\nwait 1.6");
		Assert.True(Obj("CaughtByPolicePopup").activeSelf);
		Assert.StartsWith("Do Not\nplay loud music", Obj("Title").GetComponent<Text>().text);
	}

	[Fact]
	public void J26_BubblesOnTheirTargetsRevealTextAndCloseThePuzzle()
	{
		// The puzzle is opened directly, with no ride.
		Run("load CycleCar\nwait 1\ncall UIHandler showPopup_CyclePuzzle\nwait 0.1");
		bool completed = false;
		// The listener is added after the popup opens, so it only hears the completion.
		CyclePuzzle.Instance.PuzzleGameCompleted += () => completed = true;
		// The drag with the extra coordinate pair must leave target 1 hidden. The plain drag at
		// (100, 1200) reveals it.
		Run("drag Piece1 100 1200 100 800");
		Assert.False(Target(1).enabled);
		Run("drag Piece1 100 1200");
		Assert.True(Target(1).enabled);
		// Pieces 2 to 9 are dropped at x = 100 n, from 200 to 900, with y at 1200.
		for (int n = 2; n <= 9; n++)
			Run("drag Piece" + n + " " + 100 * n + " 1200");
		Assert.True(completed);
		Assert.False(Obj("CyclePuzzle").activeSelf);
	}

	[Fact]
	public void J27_FinishShowsWellDoneWithTheScoreAndNextLoadsFinalCar()
	{
		Ride();
		Run("wait 12.5\nclick ContinueButton\nwait 9\nclick ContinueButton\nwait 7");
		Assert.True(Obj("WellDonePopup").activeSelf);
		Assert.Equal("120", Obj("WellDonePopup").transform.Find("ScoreText").GetComponent<Text>().text);
		Assert.Equal("wellDoneOnGameCompletion_car", AudioHandler.Instance.audioSource_effects.lastPlayed.name);
		Assert.False(Obj("BrakeButton").activeSelf);
		string time = Obj("TimerText").GetComponent<Text>().text;
		float z = Z;
		Run("wait 2");
		// The timer text and z must not change for 2 s after well done.
		Assert.Equal(time, Obj("TimerText").GetComponent<Text>().text);
		Assert.Equal(z, Z);
		Run("click ContinueButton\nwait 0.1");
		Assert.Equal("FinalCar", SceneManager.GetActiveScene().name);
	}

	// The brake held through a check passes it; the zebra check's popup then says zebra, and the points once.
	[Fact]
	public void SlowDownMessageFollowsTheRuleAndBrakingPasses()
	{
		Ride();
		// The brake is held from 8 s to 14 s, over the intersection check, so no cross mark or
		// popup appears there.
		Run("wait 8\ndown BrakeButton\nwait 6");
		Assert.False(Obj("CrossMark").activeSelf || Obj("CycleSlowDownPopup").activeSelf);
		Run("up BrakeButton\nwait 8.5");
		// 40 plus 100 for braking through the intersection gives 140.
		Assert.Equal(140, Score);
		Assert.True(Shown("CycleSlowDownPopup"));
		Assert.StartsWith("Slowdown at zebra crossing!", Obj("Message").GetComponent<Text>().text);
	}

	// Below 0.2 is low, above 0.8 loud, the thresholds themselves nothing; one answer per showing.
	[Fact]
	public void MusicSliderThresholdsAndOneAnswerPerShowing()
	{
		// Volumes of exactly 0.2 and 0.8 must give no answer, so the popup stays open.
		Run("load CycleCar\nwait 1\ncall UIHandler showPopup_LoudMusic\nslide VolumeSlider 0.2\nwait 2\nslide VolumeSlider 0.8\nwait 2");
		Assert.True(Obj("LoudMusicPopup").activeSelf);
		// The first answer, 0.1, counts for 100. The 0.9 slide in the same showing counts nothing.
		Run("slide VolumeSlider 0.1\nslide VolumeSlider 0.9\nwait 2");
		Assert.Equal(100, Score);
		Assert.False(Obj("LoudMusicPopup").activeSelf || Obj("CaughtByPolicePopup").activeSelf);
		// A fresh showing takes a new answer, so 0.9 now brings the police popup.
		Run("call UIHandler showPopup_LoudMusic\nslide VolumeSlider 0.9\nwait 2");
		Assert.True(Obj("CaughtByPolicePopup").activeSelf);
	}

	// A wrong drop returns the bubble and counts nothing; a placed piece counts once; eight leave it open.
	[Fact]
	public void PuzzleCountsEachPieceOnce()
	{
		Run("load CycleCar\nwait 1\ncall UIHandler showPopup_CyclePuzzle\nwait 0.1");
		// Piece 2 dropped on target 3's spot goes back to its start and reveals nothing.
		var start = Obj("Piece2").transform.position;
		Run("drag Piece2 300 1200\nwait 0.1");
		Assert.Equal(start, Obj("Piece2").transform.position);
		Assert.False(Target(3).enabled);
		// Piece 1 is dropped twice, but the puzzle stays open after pieces 1 to 8. Only piece 9
		// closes it.
		Run("drag Piece1 100 1200\nwait 0.1\ndrag Piece1 100 1200\nwait 0.1");
		for (int n = 2; n <= 8; n++)
			Run("drag Piece" + n + " " + 100 * n + " 1200");
		Run("wait 0.1");
		Assert.True(Obj("CyclePuzzle").activeSelf);
		Run("drag Piece9 900 1200");
		Assert.False(Obj("CyclePuzzle").activeSelf);
	}
}
