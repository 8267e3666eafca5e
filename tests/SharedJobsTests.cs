/*
 * Checks the landing page and the parts the classic scenes share, mostly through typed commands
 * and the AudioHandler, HUD and ScoreManager singletons. The properties at the top read these
 * singletons at each call, so they follow the scene just loaded. Some tests call Commands.Start
 * again with the same dataPath to restart the example. Scores and leaderboard posts must then come
 * back from the saved PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// J1-J8: the landing page and the pieces every classic scene shares (quit, splash, HUD, sounds, scores), the leaderboard.
public class SharedJobsTests : GameTest
{
	static string Text(string name) { return Obj(name).GetComponent<Text>().text; }
	static string Scene() { return SceneManager.GetActiveScene().name; }
	static AudioSource Fx { get { return AudioHandler.Instance.audioSource_effects; } }
	static AudioSource Music { get { return AudioHandler.Instance.audioSource_bg; } }

	[Fact]
	public void J1_LandingPageHidesTheHudAndEachGameButtonLoadsItsGame()
	{
		// The landing page is reloaded for each button, and its HUD must be hidden each time.
		foreach (var (button, scene) in new[] { ("Game1Button", "BoyWalk"), ("Game2Button", "CycleCar"), ("Game3Button", "FinalCar") })
		{
			Run("load LandingPage");
			Assert.False(Obj("HUD").activeSelf);
			Run("click " + button);
			Assert.True(Obj("Loader").activeSelf);
			// The game scene must be active 0.02 s after the click, while the loader is showing.
			Run("wait 0.02");
			Assert.Equal(scene, Scene());
		}
	}

	[Fact]
	public void J2_EscapeAsksBeforeQuitting()
	{
		Run("press Escape");
		Run("wait 0.1");
		Assert.True(Obj("AreUSurePopup").activeSelf);
		Run("click NoButton");
		Assert.False(Obj("AreUSurePopup").activeSelf);
		// Escape is released and pressed again, so the second confirmation comes from a fresh
		// press.
		Run("release Escape");
		Run("wait 0.1");
		Run("press Escape");
		Run("wait 0.1");
		Run("click YesButton");
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void J3_SplashPlayGoesOnInTheLevelAndOptionsLeaves()
	{
		// BoyWalk first: its controller outlives the scene, and the other games must still go on in their own level.
		var screens = new (string, System.Func<Transform>)[] { ("Game1Button", () => UIHandler.Instance.titleScreen),
			("Game2Button", () => UIHandler.Instance.cycleRulesScreen), ("Game3Button", () => UIHandler.Instance.carGame_ruleScreen) };
		foreach (var (button, screen) in screens)
		{
			Run("load LandingPage");
			Run("click " + button);
			Run("wait 0.1");
			Run("click PlayButton");
			Assert.False(Obj("SplashScreen").activeSelf);
			// The screen getter is called only after Play, so it reads the singleton of the scene
			// just loaded.
			Assert.True(screen().gameObject.activeSelf);
		}
		Run("load BoyWalk");
		Run("click OptionsButton");
		Run("wait 0.02");
		Assert.Equal("LandingPage", Scene());
	}

	[Fact]
	public void J4_TimerCountsDownStopsAndReloadsAtZero()
	{
		// BoyWithBall starts its 02:00 on its own; at zero it reloads, and there the park's well done stops it.
		Run("load BoyWithBall");
		var hud = Obj("HUD");
		Run("wait 1");
		Assert.Equal("01:59", Text("TimerText"));
		Run("wait 1");
		Assert.Equal("01:58", Text("TimerText"));
		Run("wait 118.1");
		// Unity's == makes a destroyed object equal to null, so this shows the scene reloaded when
		// the timer hit zero.
		Assert.True(hud == null);
		Assert.Equal("BoyWithBall", Scene());
		// After the park choice and well done the timer reads 01:51 and must stay there for 2 s.
		Run("wait 4.1", "click ParkButton", "wait 5.1");
		Assert.Equal("01:51", Text("TimerText"));
		Run("wait 2");
		Assert.Equal("01:51", Text("TimerText"));
	}

	[Fact]
	public void J5_MuteAndPauseButtons()
	{
		Run("load BoyWalk");
		Run("wait 0.1");
		var sprite = Obj("AudioButton").GetComponent<Image>();
		Assert.Equal("audio_on", sprite.sprite.name);
		Assert.True(Music.isPlaying);
		Run("click AudioButton");
		Assert.Equal("audio_off", sprite.sprite.name);
		Assert.False(Music.isPlaying);
		Run("click AudioButton");
		Assert.Equal("audio_on", sprite.sprite.name);
		Assert.True(Music.isPlaying);
		Run("click PauseButton");
		// Pause sets the time scale to 0 and stops the music. A second click restores both.
		Assert.Equal(0, Time.timeScale);
		Assert.True(Obj("PausedPopup").activeSelf);
		Assert.False(Music.isPlaying);
		Run("click PauseButton");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Obj("PausedPopup").activeSelf);
		Assert.True(Music.isPlaying);
	}

	[Fact]
	public void J6_ScoresArePerGameShownByTheHudAndKeptAcrossRuns()
	{
		// The cycle quiz all right (+40, game 2), fast through the intersection (-10); the walk's points trigger (+100, game 1).
		CycleCarTests.Ride();
		// 40 from the quiz minus 10 at the intersection shows 30.
		Run("wait 12.5", "click ContinueButton");
		Assert.Equal("30", Text("ScoreText"));
		Run("load BoyWalk", "wait 0.1", "press UpArrow", "wait 2", "release UpArrow");
		Assert.Equal("100", Text("ScoreText"));
		// The restart reuses this test's PlayerPrefs folder, so both scores are read back from
		// storage.
		Commands.Start(dataPath);
		Assert.Equal(100, ScoreManager.Instance.getScore_game1());
		Assert.Equal(30, ScoreManager.Instance.getScore_game2());
		// Starting game 1's quiz again must reset game 2's score to 0.
		Run("load BoyWalk", "click PlayButton", "click NextButton", "wait 0.1");
		Assert.Equal(0, ScoreManager.Instance.getScore_game2());
	}

	[Fact]
	public void J7_EffectsFollowTheMutesOfTheScenesHud()
	{
		Run("load BoyWalk");
		Run("wait 0.1");
		Run("click AudioButton");
		// Play and Next play the button sound, the ticks the answer sounds; the scripts play the others.
		Run("click PlayButton", "click NextButton", "wait 0.1", "click Button_wrong_1", "click Button_right_1");
		foreach (var effect in new[] { "playLevelFail", "playWellDoneOnGameCompletion", "playWellDoneAfterRules", "playWellDoneOnGameCompletion_car",
			"PlayCrashSound", "PlayBrakeSound" })
			Run("call AudioHandler " + effect);
		// While muted, neither the button and answer sounds nor the called effects may set
		// lastPlayed.
		Assert.Null(Fx.lastPlayed);
		Run("click AudioButton");
		Run("call AudioHandler playLevelFail");
		Assert.Equal("levelFail", Fx.lastPlayed.name);

		Run("load TopDown");
		Run("wait 0.1");
		var hud = TopDownHUDControler.Instance;
		// The TopDown HUD's mutes are set directly on its singleton.
		hud.SfxMuted = hud.BgMuted = true;
		var before = Fx.lastPlayed;
		Run("call AudioHandler PlayCrashSound");
		Run("call AudioHandler playRightAnswers");
		// Assert.Same demands the very same clip as before, so neither call played anything.
		Assert.Same(before, Fx.lastPlayed);
		hud.SfxMuted = false;
		Run("call AudioHandler PlayCrashSound");
		Assert.Equal("crash", Fx.lastPlayed.name);
	}

	[Fact]
	public void J8_LeaderboardShowsEachAnswerAndCountsPostsAcrossRuns()
	{
		Run("load TopDown");
		Run("wait 0.1");
		Assert.Equal("authentication callback : False", Text("LeaderboardText"));
		Run("click PostScoreButton");
		Assert.EndsWith("result : False key : YOUR_LEADERBOARD_ID ===score : 1", Text("LeaderboardText"));
		var lines = new List<string>();
		Run("call TopDownUIController ShowLevelComplete");
		// Host.Log is swapped for a list during the click and restored afterwards.
		Host.Log = lines.Add;
		Run("click LeaderboardButton");
		Host.Log = System.Console.WriteLine;
		Assert.Contains("Play Games: leaderboard UI requested", lines);
		Commands.Start(dataPath);
		Run("load TopDown");
		Run("wait 0.1");
		Run("click PostScoreButton");
		// The post count is kept across the restart, so the second run posts score 2.
		Assert.EndsWith("===score : 2", Text("LeaderboardText"));
	}

	[Fact]
	public void Timer_CountsOnceASecondAfterADoubleTapAndNotWhilePaused()
	{
		// A second tap on a right answer while the quiz closes starts the level once.
		Run("load BoyWalk");
		WalkingGameTests.Quiz();
		// A second click on a right answer while the quiz closes must not start the level twice.
		// One second later the timer reads 02:59, not 02:58.
		Run("wait 0.5", "click Button_right_1", "wait 5.6", "click ContinueButton");
		Run("wait 1");
		Assert.Equal("02:59", Text("TimerText"));
		Run("click PauseButton");
		Run("wait 3");
		Assert.Equal("02:59", Text("TimerText"));
		Run("click PauseButton");
		Run("wait 1");
		Assert.Equal("02:58", Text("TimerText"));
	}

	[Fact]
	public void Mutes_OfAnEarlierScenesHudDoNotSilenceTheNextScene()
	{
		Run("load BoyWalk");
		Run("wait 0.1");
		Run("click AudioButton");
		Run("load CycleCar");
		Run("wait 0.1");
		// The BoyWalk HUD's mute must not carry over: CycleCar plays music and effects, and
		// TopDown plays answer sounds.
		Assert.True(Music.isPlaying);
		Run("call AudioHandler playLevelFail");
		Assert.Equal("levelFail", Fx.lastPlayed.name);
		Run("load TopDown");
		Run("wait 0.1");
		Run("call AudioHandler playWrongAnswers");
		Assert.Equal("wrongAnswer", Fx.lastPlayed.name);
	}
}
