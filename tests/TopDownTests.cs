/*
 * Plays the TopDown car game through text commands given to Run, raw key presses with Host.Step,
 * and direct reads of the game's singletons. Each test asserts on scores, texts, car state and
 * which objects are on. The helpers chain together: Tutorial reaches quiz 1, Answer and Belt get
 * past the quiz and seat belt, and StartDriving adds the first Up press. Drive and Stop steer the
 * car frame by frame by its y position, and PassTown strings them through the town zones. Some
 * tests set car flags or call the level controller directly to place the car part way along the
 * road.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The top-down car game (scene TopDown), jobs J32-J41, played through the example's commands.
public class TopDownTests : GameTest
{
	/// <summary>
	/// Passes the base class the load and one-second wait commands; J32 expects these to leave the
	/// title screen showing.
	/// </summary>
	public TopDownTests() : base("load TopDown", "wait 1") { }

	/// <summary>
	/// These getters look the singleton up on every read, so they follow the new instances after
	/// J34 reloads the scene in mid-test.
	/// </summary>
	static TopDownCarController Car { get { return TopDownCarController.Instance; } }
	static TopDownUIController UI { get { return TopDownUIController.Instance; } }
	static TopDownScoreManager Scores { get { return TopDownScoreManager.Instance; } }
	/// <summary>
	/// The car's world y serves as its distance along the road, both for Drive's targets and for
	/// asserts such as a car put back to 0.
	/// </summary>
	static float Y { get { return Car.transform.position.y; } }

	static void Tutorial()
	{
		// The 1.1 second wait covers the tutorial's delay: J32 finds it still off 0.5 seconds
		// after Agree and on after 1.1. The three page clicks and the rule click end on quiz 1's
		// popup.
		Run("click TitleNextButton", "click Agree", "wait 1.1", "click TutorialNextButton", "click TutorialNextButton",
			"click TutorialNextButton", "click RuleNextButton", "wait 0.1");
	}

	// Answers the open quiz card by card, right or wrong, and goes on after each.
	static void Answer(MCQPopup quiz, bool right)
	{
		for (int i = 0; i < 5; i++)
		{
			// Options are numbered 1 to 4, so c % 4 + 1 is always a different option: 1→2, 2→3,
			// 3→4, 4→1.
			int c = quiz.McqList[i].CorrectOption;
			Run("click Card" + (i + 1) + "Option" + (right ? c : c % 4 + 1), "click NextQuestionButton");
		}
	}

	/// <summary>
	/// Boarding adds 100; skipping instead, with two Continue clicks as in J34, costs 50.
	/// </summary>
	static void Belt() { Run("click BoardButton", "click ContinueButton"); }

	// From the title to a moving car: quiz 1 all right (+500), the belt on (+100), Up.
	static void StartDriving()
	{
		// Ends with 600 points (500 from the quiz and 100 from the belt), which J39 reads on the
		// HUD.
		Tutorial();
		Answer(UI.McqScreen1, true);
		Belt();
		Run("press UpArrow", "wait 0.1");
	}

	// Presses Up afresh and holds it (only below the speedometer reading max) until the car reaches y or stops.
	static void Drive(float y, float max = 200)
	{
		// Releasing and stepping before pressing makes Up a fresh press, even if an earlier
		// command left it held.
		Host.Release(KeyCode.UpArrow);
		Host.Step();
		Host.Press(KeyCode.UpArrow);
		Host.Step();
		// Stops early when the car cannot move, for example when a zone halts it with a popup. So
		// Drive(500) in practice means "up to the next stopping point", as after PassTown's phone.
		while (Y < y && Car.CanMove)
		{
			// Holding Up only below max keeps the speed hovering at max: with max 60, Up is
			// released once the speedometer reads 60 and pressed again when it falls below.
			if (UI.SpeedoMeter.CurrentSpeed < max) Host.Press(KeyCode.UpArrow); else Host.Release(KeyCode.UpArrow);
			Host.Step();
		}
	}

	// Brakes to a stop and waits out a timed zone.
	static void Stop()
	{
		Host.Release(KeyCode.UpArrow);
		Host.Step();
		Host.Press(KeyCode.DownArrow);
		while (Car.currentSpeed > 0) Host.Step();
		// The 3.5 second wait stays in the zone long enough for the stop to count before the next
		// Drive.
		Run("release DownArrow", "wait 3.5");
	}

	// Through the town, stopping inside the school, zebra and signal zones, on to the phone at 110.
	static void PassTown()
	{
		// Stops at y 35, 62 and 87 fall inside the school, zebra and signal zones. J38 reads 900
		// after these, starting from StartDriving's 600.
		Drive(35); Stop();
		Drive(62); Stop();
		Drive(87); Stop();
		Drive(500);
	}

	[Fact]
	public void J32_TutorialTitleTermsPagesRulesThenQuiz1()
	{
		// Run returns the command output, and "show" lists the screens, so the title screen must
		// appear in it right after loading.
		Assert.Contains("TitleScreen \"", Run("show"));
		Assert.False(On("TopDownHUDControler"));
		var log = "";
		// Collects log lines in a string for the complaint check, then puts Console.WriteLine back
		// so later output goes to the console.
		Host.Log = line => log += line;
		Run("click TitleNextButton", "click ComplaintButton");
		Host.Log = Console.WriteLine;
		Assert.Contains("complaint", log);
		Run("click Disagree", "wait 1.1");
		Assert.True(On("TermsWarningScreen"));
		Run("click WarningTitleButton");
		Assert.True(On("TitleScreen"));
		Run("click TitleNextButton", "click Agree", "wait 0.5");
		// The tutorial appears between 0.5 and 1.1 seconds after Agree.
		Assert.False(On("TutorialScreen"));
		Run("wait 0.6");
		Assert.True(On("TutorialScreen"));
		Assert.True(AudioHandler.Instance.audioSource_bg.isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("TERMS_AGREED"));
		var page = GameObject.Find("TutorialScreen").GetComponent<Image>();
		Assert.Equal("Instruction1", page.sprite.name);
		Run("click TutorialNextButton");
		Assert.Equal("Instruction2", page.sprite.name);
		Run("click TutorialNextButton");
		// The third click shows Instruction4, so Instruction3 is never shown.
		Assert.Equal("Instruction4", page.sprite.name);
		Run("click TutorialNextButton");
		Assert.True(On("RuleScreen"));
		Run("click RuleNextButton");
		Assert.True(On("MCQPopup1"));
		Assert.False(On("TopDownCarTutorialScreen"));
	}

	[Fact]
	public void J33_Quiz1CardsHoldMcq1AndScoreEachAnswer()
	{
		Tutorial();
		var quiz = UI.McqScreen1;
		var lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "mcq1.txt"));
		// Each line of mcq1.txt is correct/question/options. Field 1 is the question, and both
		// sides are sorted, so the order of the cards is not checked.
		Assert.Equal(lines.Select(l => l.Split('/')[1]).OrderBy(q => q), quiz.McqList.Select(c => c.Question.text).OrderBy(q => q));
		var hud = TopDownHUDControler.Instance;
		// Next stays disabled until the card has an answer.
		Assert.False(quiz.NextQuestionButton.interactable);
		Run("click Card1Option" + quiz.McqList[0].CorrectOption);
		Assert.Equal("100", hud.Score.text);
		Assert.True(quiz.NextQuestionButton.interactable);
		Run("click NextQuestionButton");
		Assert.True(quiz.McqPointers[1].activeSelf && !quiz.McqPointers[0].activeSelf);
		var card = quiz.McqList[1];
		int wrong = card.CorrectOption % 4 + 1;
		Run("click Card2Option" + wrong, "click NextQuestionButton");
		// A wrong answer costs 50: 100 - 50 = 50.
		Assert.Equal("50", hud.Score.text);
		Assert.Equal("wrong", card.ImageList[wrong - 1].sprite.name);
		Assert.Equal("right", card.ImageList[card.CorrectOption - 1].sprite.name);
		for (int i = 2; i < 5; i++)
			Run("click Card" + (i + 1) + "Option" + quiz.McqList[i].CorrectOption, "click NextQuestionButton");
		// 100 - 50 + 3 × 100 = 350.
		Assert.Equal(350, Scores.McqScore);
		Assert.False(On("MCQPopup1"));
		Assert.True(On("WearSeatBeltPopup"));
		Belt();
		Assert.True(On("WellDoneGrp"));
		Run("press UpArrow", "wait 0.5");
		Assert.False(On("MCQPopup1"));
		Assert.True(Car.currentSpeed > 0);
	}

	[Fact]
	public void J34_SeatBeltBoardOrSkip()
	{
		Tutorial();
		Answer(UI.McqScreen1, true);
		// ClickHere blinks, so its state is different half a second later.
		bool blink = On("ClickHere");
		Run("wait 0.5");
		Assert.NotEqual(blink, On("ClickHere"));
		Run("click BoardButton");
		// 500 from the quiz plus 100 for boarding.
		Assert.Equal(600, Scores.Score);
		Assert.True(On("SeatBeltOn"));
		Run("click ContinueButton");
		Assert.True(On("WellDoneGrp"));

		// Reloads the scene to try the skip path in the same test.
		Run("load TopDown", "wait 1");
		Tutorial();
		Answer(UI.McqScreen1, true);
		Run("click ContinueButton", "click ContinueButton");
		// Skipping the belt: 500 - 50 = 450.
		Assert.Equal(450, Scores.Score);
		Assert.True(On("WarningMsg"));
		// The warning lasts about three seconds; the belt popup is still on at 2.9 seconds and
		// gone at 3.1, when the game moves on.
		Run("wait 2.9");
		Assert.True(On("WearSeatBeltPopup"));
		Run("wait 0.2");
		Assert.False(On("WearSeatBeltPopup"));
		Assert.True(On("WellDoneGrp"));
	}

	[Fact]
	public void J35_UpSpeedsRightChangesLaneDownBrakes()
	{
		StartDriving();
		Run("wait 3");
		Assert.True(UI.SpeedoMeter.CurrentSpeed > 40);
		// The needle turns clockwise by the speed: at 50 km/h its z angle is 310, and 310 - 360 =
		// -50. The check is to 2 decimal places.
		Assert.Equal(-UI.SpeedoMeter.CurrentSpeed, UI.SpeedoMeter.Needle.eulerAngles.z - 360, 2);
		// The camera follows 1.7 units above the car.
		Assert.Equal(Y + 1.7f, Camera.main.transform.position.y, 3);
		Run("press RightArrow", "wait 0.2");
		Assert.True(On("RightIndicator"));
		Run("release RightArrow", "wait 0.3");
		Assert.False(On("RightIndicator"));
		Run("wait 0.5");
		Assert.Equal(Lane.Lane3, Car.currentLane);
		Run("release UpArrow", "wait 0.1", "press DownArrow", "wait 2");
		Assert.Equal(0, Car.currentSpeed);
		// The on-screen pedals do the same work as the Up and Down keys.
		Run("release DownArrow", "down GasPedal", "wait 1", "up GasPedal");
		Assert.True(Car.currentSpeed > 0);
		Run("down BrakePedal", "wait 2", "up BrakePedal");
		Assert.Equal(0, Car.currentSpeed);
		// A swipe from x 600 to 400 moves the car left, from Lane3 back to Lane2.
		Run("down GasPedal", "wait 1", "up GasPedal", "swipe 600 500 400 500", "wait 1");
		Assert.Equal(Lane.Lane2, Car.currentLane);
	}

	[Fact]
	public void J36_J37_SchoolZoneFastBreaksSlowEarns()
	{
		StartDriving();
		// Driving at full speed into the school zone breaks its rule. The score drops 600 → 550,
		// the car goes back to y 0, and it stays halted until OK.
		Drive(100);
		Assert.Equal("School Ahead", UI.InfoScreen.InfoText.text);
		Assert.Equal("Slow down near school", GameObject.Find("RuleBreakText").GetComponent<Text>().text);
		Assert.Equal(550, Scores.Score);
		Assert.Equal(50, Scores.ObstacleScore);
		Assert.Equal(0, Y);
		Assert.False(Car.CanMove);
		Run("click OkButton");
		Assert.True(Car.CanMove);
		Drive(35);
		Stop();
		// Stopping inside the zone earns 100: 550 → 650.
		Assert.Equal(650, Scores.Score);
		Assert.True(GameObject.Find("SchoolBoy").transform.position.x > -2f);
		Drive(60);
		Assert.False(On("TopDownRuleBreakPopup"));
		Assert.Equal(650, Scores.Score);
	}

	[Fact]
	public void J38_PhoneFogMusicNightHeadlights()
	{
		StartDriving();
		PassTown();
		// The phone halts the car at its zone after the three town stops.
		Assert.Equal(900, Scores.Score);
		Run("click AcceptButton");
		Assert.Equal("Don't take calls while driving.", UI.Rulepopup.RuleBreakText.text);
		// Accepting the call costs 50.
		Assert.Equal(850, Scores.Score);
		Run("click OkButton");
		Drive(500);
		// The phone rings again further on, and declining it gives no penalty.
		Assert.True(On("PhoneRingingPopup"));
		Run("click DeclineButton");
		Drive(500);
		Run("click FogOption1", "click FogOption2");
		// The fog answers bring 850 up to 950.
		Assert.Equal(950, Scores.Score);
		Assert.True(Car.CanMove);
		Run("wait 1.1");
		Assert.False(On("FoggyRoadPopup"));
		// No zone opens the music, night and headlight screens: the scene's events do (here: call).
		Run("call TopDownUIController ShowLoudMusicScreen", "slide VolumeSlider 0.1", "wait 1.4");
		Assert.True(On("LoudMusicPopup"));
		Run("wait 0.2");
		Assert.False(On("LoudMusicPopup"));
		Assert.True(Car.CanMove);
		// At volume 0.9 the same wait ends in a rule break, and the score drops 950 → 900.
		Run("call TopDownUIController ShowLoudMusicScreen", "slide VolumeSlider 0.9", "wait 1.6");
		Assert.Equal("Don't play loud music while driving.", UI.Rulepopup.RuleBreakText.text);
		Assert.Equal(900, Scores.Score);
		Run("click OkButton", "call TopDownUIController ShowNightTimeScreen", "click NightOkButton");
		Assert.True(On("WearSeatBeltPopup"));
		Run("call TopDownUIController ShowHeadLightScreen", "click HeadLightButton");
		Assert.Equal("Headlights are on.", GameObject.Find("Msg").GetComponent<Text>().text);
		// Turning the headlights on adds 100.
		Assert.Equal(1000, Scores.Score);
		Run("click HeadLightNextButton");
		Assert.False(On("HeadLightPopup"));
		Run("call TopDownUIController ShowHeadLightScreen");
		// Opening the headlight screen again starts it in its off state.
		Assert.True(On("HeadLightOff") && !On("HeadLightOn"));
	}

	[Fact]
	public void J39_HudScorePauseSettingsMutes()
	{
		StartDriving();
		var hud = TopDownHUDControler.Instance;
		Assert.Equal("600", hud.Score.text);
		Assert.Equal("+100", hud.ScoreAnimText.text);
		Assert.Equal(Color.green, hud.ScoreAnimText.color);
		Run("wait 3");
		// The +100 animation has faded out within three seconds.
		Assert.True(hud.ScoreAnimText.GetComponent<CanvasGroup>().alpha <= 0);
		// The next one waits for its own scaling before it fades; Q is no score key.
		Drive(100);
		// Half a second after the school rule break, the -50 animation is still fully visible.
		Run("wait 0.5", "press Q", "wait 0.1", "release Q");
		Assert.Equal(1f, hud.ScoreAnimText.GetComponent<CanvasGroup>().alpha);
		Assert.Equal("-50", hud.ScoreAnimText.text);
		Run("click OkButton");
		Run("click PauseButton");
		Assert.True(On("TopDownPauseController"));
		// Pause freezes the game with timeScale 0, and Resume sets it back to 1.
		Assert.Equal(0f, Time.timeScale);
		Run("click ResumeButton");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Car.CanMove);
		Run("click SettingButton");
		Assert.True(On("SoundGrp"));
		Run("click BgSoundButton", "click SfxSoundButton");
		Assert.True(On("BgMuteSprite") && On("SfxMuteSprite") && !On("BgUnMuteSprite"));
		Assert.False(AudioHandler.Instance.audioSource_bg.isPlaying);
		Run("click CloseButton");
		Assert.False(On("SoundGrp"));
		Run("click PauseButton", "click RestartButton", "wait 0.1");
		Assert.True(On("TitleScreen"));
		// Restart returns to the title with the score back at 0.
		Assert.Equal(0, Scores.Score);
		Run("click TitleNextButton", "click PauseButton", "click ExitButton");
		// Exit only sets the host's quit flag, which the test reads.
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void J40_J41_SummariesThenLevelComplete()
	{
		StartDriving();
		PassTown();
		Run("click DeclineButton");
		Drive(500);
		Run("click FogOption1");
		Drive(500);
		var s = UI.SummeryScreen;
		// Level 1's summary shows 500 from the quiz, 500 from obstacles, and their total of 1000.
		Assert.Equal(new[] { "500", "500", "1000", "CONTINUE" }, new[] { s.Mcq.text, s.Obstecle.text, s.Total.text, s.ButtonText.text });
		Assert.True(On("Summery1"));
		Run("click SummeryNextButton", "wait 0.1");
		Assert.Equal(1000, Scores.FinalTotal);
		// Quiz 2 answered all wrong shows as 0 right, 5 wrong and 5 × -50 = -250.
		Answer(UI.McqScreen2, false);
		Belt();
		// Drives at about 60, holding Right and then Left for lane changes along level 2.
		Drive(140, 60);
		Run("press RightArrow");
		Drive(275, 60);
		Run("release RightArrow", "press LeftArrow");
		Drive(500, 60);
		Run("wait 0.1", "click SummeryNextButton", "wait 0.1");
		Answer(UI.McqScreen3, true);
		Belt();
		// Waits through the headlight step until the Warning shows, and 0.2 seconds more before
		// driving.
		Run("click HeadLightNextButton", "wait 1.9");
		Assert.True(On("Warning"));
		Run("wait 0.2");
		Drive(358, 60);
		Run("release LeftArrow", "press RightArrow");
		Drive(427, 60);
		// Stopping at about y 427 before the end of level 3.
		Stop();
		Drive(500, 60);
		// The last summary's button leads to the final totals instead of CONTINUE.
		Assert.Equal("CHECK TOTAL SCORE", s.ButtonText.text);
		Run("click SummeryNextButton");
		// Level 3's hurdles: 4 right and 1 wrong give 4 × 100 - 50 = 350. Level 1 had 5 right, and
		// the final total is 1800.
		Assert.Equal(new[] { "5", "0", "500", "0", "5", "-250", "5", "4", "1", "350", "1800" }, new[] { s.CQ1.text, s.WQ1.text,
			s.SQ1.text, s.CQ2.text, s.WQ2.text, s.SQ2.text, s.CH1.text, s.CH3.text, s.WH3.text, s.SH3.text, s.FinalTotal.text });
		Run("click FinalSummeryOkButton");
		// 1800 falls in the Grade3 band, the top of that band in the GradeBands test.
		Assert.True(On("Grade3") && !On("Grade2") && !On("Grade1"));
		Assert.Contains("1800", GameObject.Find("LeaderboardText").GetComponent<Text>().text);
		Run("click FbButton");
		Assert.True(UI.LevelCompleteScreen.FbButton.interactable);
		Assert.True(On("ExitButton"));
		var log = "";
		Host.Log = line => log += line;
		Run("click LinkButton");
		Host.Log = Console.WriteLine;
		// The link click is seen only as an OpenURL line in the log.
		Assert.Contains("OpenURL http://www.roadacademy.example", log);
		Run("click RestartButton", "wait 0.1");
		Assert.True(On("TitleScreen"));
	}

	/// <summary>
	/// Holds a key for one second, long enough for one lane change.
	/// </summary>
	static void Key(string key) { Run("press " + key, "wait 1", "release " + key); }

	[Fact]
	public void LaneChangesStopAtTheEdgesInTownAndOnTheHighway()
	{
		StartDriving();
		Run("release UpArrow");
		Key("RightArrow");
		Key("RightArrow");
		Assert.Equal(Lane.Lane3, Car.currentLane);
		// The town has two lanes, at x ±0.6, and Right from Lane3 goes no further.
		Assert.Equal(0.6f, Car.transform.position.x, 1);
		Key("LeftArrow");
		Key("LeftArrow");
		Assert.Equal(Lane.Lane2, Car.currentLane);
		Assert.Equal(-0.6f, Car.transform.position.x, 1);
		// While braking with Down held, Right does not change the lane.
		Run("press DownArrow", "wait 0.1");
		Key("RightArrow");
		Run("release DownArrow");
		Assert.Equal(Lane.Lane2, Car.currentLane);
		// Near the highway's end (as a reset puts the car), with the highway on as its entry zone turns it.
		TopDownCarLevelController.Instance.UpdateLastResetPos(417);
		TopDownCarLevelController.Instance.ResetCar();
		Car.IsHighway = true;
		Key("LeftArrow");
		Key("LeftArrow");
		Assert.Equal(Lane.Lane1, Car.currentLane);
		// The highway has four lanes, Lane1 to Lane4, with the outer ones at x ±1.72.
		Assert.Equal(-1.72f, Car.transform.position.x, 1);
		Key("RightArrow");
		Key("RightArrow");
		Key("RightArrow");
		Key("RightArrow");
		Assert.Equal(Lane.Lane4, Car.currentLane);
		Assert.Equal(1.72f, Car.transform.position.x, 1);
		// Leaving the highway in Lane4 breaks a rule and puts the car back in Lane2.
		Drive(422);
		Assert.False(Car.IsHighway);
		Assert.Equal("Slow down and change the lane carefully.", UI.Rulepopup.RuleBreakText.text);
		Assert.Equal(Lane.Lane2, Car.currentLane);
	}

	[Fact]
	public void SpeedLimitsBridgeAbove85HighwayAbove100WorkAheadAboveItsSign()
	{
		StartDriving();
		// With the old bridge flag on, going above 85 breaks the limit. The car is caught at 85–86
		// and put back to y 0.
		Car.IsOldBridge = true;
		Drive(25);
		Assert.Equal("Slow down to speed limit.", UI.Rulepopup.RuleBreakText.text);
		Assert.InRange(UI.SpeedoMeter.CurrentSpeed, 85, 86);
		Assert.Equal(0, Y);
		Run("click OkButton");
		Car.IsOldBridge = false;
		Car.IsHighway = true;
		Drive(29);
		Assert.True(Car.CanMove);
		// On the highway the car reaches 100 and is held there with no rule break.
		Assert.Equal(100, UI.SpeedoMeter.CurrentSpeed, 3);
		Car.IsHighway = false;
		TopDownCarLevelController.Instance.UpdateLastResetPos(357);
		TopDownCarLevelController.Instance.ResetCar();
		Drive(380);
		Assert.Equal("Work in progress. Speed limit 70kph.", UI.InfoScreen.InfoText.text);
		Assert.Equal(500, Scores.Score);
		// The work-ahead zone halts the car at y 358 with its sign and a score of 500.
		Assert.Equal(358, Y);
		Run("click OkButton");
		Drive(369);
		Assert.Equal(600, Scores.Score);
	}

	[Fact]
	public void GradeBandsAndPerLevelHurdleTallies()
	{
		var s = Scores;
		// The sequence below leaves level 1 with one right and one wrong hurdle (100 - 50 = 50),
		// level 2 with one right (100), and level 3 with a single wrong (-50), even though -50 was
		// added there twice with a ResetLevelScore() call in between.
		s.UpdateLevelScores(100, 100);
		s.UpdateLevelScores(0, -50);
		s.ResetLevelScore(false);
		s.UpdateLevelScores(0, 100);
		s.ResetLevelScore();
		s.UpdateLevelScores(0, -50);
		s.ResetLevelScore();
		s.UpdateLevelScores(0, -50);
		Assert.Equal(new[] { 1, 1, 1, 0, 0, 1, 50, 100, -50 }, new[] { s.RightHurdleCount1, s.WrongHurdleCount1, s.RightHurdleCount2,
			s.WrongHurdleCount2, s.RightHurdleCount3, s.WrongHurdleCount3, s.HurdleScore1, s.HurdleScore2, s.HurdleScore3 });
		Assert.Equal(50, s.FinalTotal);
		// The bands: up to 1800 is Grade3, 1801 to 3650 is Grade2, and 3651 up is Grade1.
		foreach (var (score, grade) in new[] { (1800, "Grade3"), (1801, "Grade2"), (3650, "Grade2"), (3651, "Grade1") })
		{
			s.Score = score;
			// Hiding the screen first makes each ShowLevelComplete call open it afresh.
			UI.LevelCompleteScreen.gameObject.SetActive(false);
			Run("call TopDownUIController ShowLevelComplete");
			// Joining the names of the grades that are on gives exactly one name, which must be
			// the expected grade.
			Assert.Equal(grade, string.Concat(new[] { "Grade1", "Grade2", "Grade3" }.Where(On)));
		}
	}

	[Fact]
	public void QuizFilesFillTheFiveCardsAndDropTheTrailingLine()
	{
		foreach (var quiz in new[] { UI.McqScreen1, UI.McqScreen2, UI.McqScreen3 })
		{
			var text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", quiz.fileName + ".txt"));
			// The files end in a newline. TrimEnd removes it, so Split makes no empty last line.
			Assert.EndsWith("\n", text);
			var lines = text.TrimEnd('\n').Split('\n');
			// The fourth character of the file name picks the screen, for example "mcq2" gives
			// ShowQuestionScreen2.
			Run("call TopDownUIController ShowQuestionScreen" + quiz.fileName[3], "wait 0.1");
			// Rebuilds each card in the file's correct/question/options form, so lines and cards
			// can be compared sorted.
			var cards = quiz.McqList.Select(c => c.CorrectOption + "/" + c.Question.text + "/" + string.Join("/", c.Options.Select(o => o.text)));
			Assert.Equal(lines.OrderBy(l => l), cards.OrderBy(l => l));
			quiz.gameObject.SetActive(false);
		}
	}
}
