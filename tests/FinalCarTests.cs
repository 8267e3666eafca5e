/*
 * Drives the FinalCar scene through typed commands and reads the game-3 score, hint objects and
 * the car's z. Drive reaches the drive with 140 points: 40 from the quiz and 100 for the belt.
 * Brake then holds the brake from a hint until its check pays 100. Brake and the other Until calls
 * step frames and fail the test if 3600 frames pass without the condition.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// J28-J31: the final car game (scene FinalCar), driven through the example's typed commands.
public class FinalCarTests : GameTest
{
	static int Score { get { return ScoreManager.Instance.getScore_game3(); } }
	static float Z { get { return Obj("PlayerCarController").transform.position.z; } }

	// Play, the quiz all right, the tutorial, Board, Continue: the car drives from z 0 (score 140).
	static void Drive()
	{
		Run("load FinalCar\nwait 1\nclick PlayButton\nwait 1\nclick Button_right_1\nclick Button_right_2\n" +
			"click Button_right_3\nclick Button_right_4\nwait 8\nclick BoardButton\nclick OfficeContinueButton");
	}

	// At the rule's hint, the brake held until the check gives the bonus.
	static void Brake(string hint)
	{
		// The score is kept first, so the loop below waits for exactly this rule's 100.
		int score = Score;
		// Pressing before the hint shows counts as braking outside a window, so Brake waits for
		// the hint object first.
		Until(() => Obj(hint).activeSelf);
		Run("down BrakeButton");
		Until(() => Score == score + 100);
		Run("up BrakeButton");
	}

	[Fact]
	public void J28_QuizTutorialAndSeatBeltBeforeTheDrive()
	{
		Run("load FinalCar\nwait 1\nclick PlayButton\nwait 1\nclick Button_right_1\nclick Button_right_2\nclick Button_right_3\nclick Button_right_4");
		Assert.Equal(40, Score);
		Run("wait 2.1");
		Assert.True(Obj("TutorialFinalCar").activeSelf);
		Run("wait 5");
		Assert.False(Obj("TutorialFinalCar").activeSelf);
		// The game time starts at 120 seconds.
		Assert.Equal(120, HUD.Instance.total_game_time_remaining);
		// Continuing without boarding shows Wrong, then the effect without the popup, then the
		// seat-belt rule text.
		Run("click OfficeContinueButton\nwait 0.2");
		Assert.True(Obj("Wrong").activeSelf);
		Run("wait 0.5");
		Assert.True(Obj("Effect").activeSelf && !Obj("Popup").activeSelf);
		Run("wait 1");
		Assert.StartsWith("Always wear the\nseatbelt.", Obj("RuleText").GetComponent<Text>().text);
		Run("click ContinueButton\nclick BoardButton\nclick OfficeContinueButton\nwait 1");
		Assert.Equal(140, Score);
		Assert.True(Obj("BrakeButton").activeSelf && Obj("AcceleratorButton").activeSelf);
		// The car covers about 5 units in its first second.
		Assert.InRange(Z, 4.9f, 5.1f);
	}

	// Driving through the school check fails; Continue: 10 behind the hint, -10 once; then braking keeps it.
	[Fact]
	public void J29_SchoolRuleFailsFastThenKeptByBraking()
	{
		Drive();
		Run("wait 4.5");
		Assert.True(Obj("HintSchool").activeSelf);
		Assert.StartsWith("School area", Obj("RuleText").GetComponent<Text>().text);
		Run("wait 1.5");
		Assert.True(Obj("Wrong").activeSelf && !Obj("HintSchool").activeSelf && !Obj("BrakeButton").activeSelf);
		Run("wait 1.5");
		Assert.True(Obj("Popup").activeSelf);
		Run("click ContinueButton");
		// Failing the school check costs 10, from 140 to 130.
		Assert.Equal(130, Score);
		// After Continue the car is between z 9 and 9.2, behind the school hint, so braking at the
		// hint can be tried again.
		Assert.InRange(Z, 9f, 9.2f);
		Brake("HintSchool");
		Assert.Equal(230, Score);
		Assert.False(Obj("CarGamePopups").activeSelf);
	}

	[Fact]
	public void J30_SignalKeptOnlyByHoldingTheBrakeThroughTheCheck()
	{
		Drive();
		Brake("HintSchool");
		Until(() => Obj("HintSignal").activeSelf);
		// The brake is released before the check, so the signal still fails. The score stays at
		// 230 after Continue.
		Run("down BrakeButton\nwait 1\nup BrakeButton\nwait 2.1");
		Assert.True(Obj("Wrong").activeSelf);
		Run("wait 1.5\nclick ContinueButton");
		Assert.Equal(230, Score);
		Brake("HintSignal");
		Assert.Equal(330, Score);
	}

	[Fact]
	public void J31_PhoneAndMusicBoardsThenTheLevelEnds()
	{
		Drive();
		foreach (var hint in new[] { "HintSchool", "HintSignal", "HintShop", "HintZebraCrossing" })
			Brake(hint);
		Until(() => Obj("HintPhone").activeSelf);
		Run("click PhoneYesButton\nwait 1.6\nclick ContinueButton");
		// 140 plus four kept rules at 100 each is 540. Answering the phone takes 10, giving 530.
		Assert.Equal(530, Score);
		Until(() => Obj("HintPhone").activeSelf);
		Run("click PhoneNoButton");
		// Declining the call gives 630 and refusing the music 730, shown on well done.
		Until(() => Score == 630);
		Until(() => Obj("HintLoudMusic").activeSelf);
		Run("click MusicNoButton");
		Until(() => Obj("WellDonePopup").activeSelf);
		Assert.Equal("730", Obj("WellDonePopup").transform.Find("ScoreText").GetComponent<Text>().text);
		int time = HUD.Instance.total_game_time_remaining;
		float z = Z;
		Run("wait 2");
		Assert.False(Obj("BrakeButton").activeSelf || Obj("AcceleratorButton").activeSelf);
		Assert.Equal(z, Z);
		Assert.Equal(time, HUD.Instance.total_game_time_remaining);
	}

	// Braking outside a rule window leaves the car at speed; braking never keeps the phone rule.
	[Fact]
	public void BrakingOutsideAWindowOrOnThePhoneDoesNotKeepARule()
	{
		Drive();
		Run("down BrakeButton\nwait 2\nup BrakeButton");
		// Braking outside a window does not slow the car: 2 s at about 5 units per second still
		// reaches z 10.
		Assert.InRange(Z, 9.9f, 10.1f);
		foreach (var hint in new[] { "HintSchool", "HintSignal", "HintShop", "HintZebraCrossing" })
			Brake(hint);
		Until(() => Obj("HintPhone").activeSelf);
		Run("down BrakeButton");
		Until(() => Obj("Wrong").activeSelf);
		// 540 is 140 plus the four braked rules. The failed phone rule has taken nothing yet when
		// Wrong shows.
		Assert.Equal(540, Score);
	}

	// signalCompleteEvent runs its listeners, then checks the current rule: braked at the school, kept.
	[Fact]
	public void SignalEventRunsListenersAndTheRuleCheck()
	{
		Drive();
		bool heard = false;
		SignalEvent.Instance.signalComplete += () => heard = true;
		Until(() => Obj("HintSchool").activeSelf);
		// The event is called while the brake is down at the school hint. Both the listener and
		// the rule check run, and 140 plus 100 gives 240.
		Run("down BrakeButton\ncall SignalEvent signalCompleteEvent");
		Assert.True(heard);
		Assert.Equal(240, Score);
	}
}
