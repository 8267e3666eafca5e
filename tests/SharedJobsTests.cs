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
		foreach (var (button, scene) in new[] { ("Game1Button", "BoyWalk"), ("Game2Button", "CycleCar"), ("Game3Button", "FinalCar") })
		{
			Run("load LandingPage");
			Assert.False(Obj("HUD").activeSelf);
			Run("click " + button);
			Assert.True(Obj("Loader").activeSelf);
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
		Run("load BoyWalk");
		Run("call HUD startTimer 125");
		Run("wait 1");
		Assert.Equal("02:04", Text("TimerText"));
		Run("wait 1");
		Assert.Equal("02:03", Text("TimerText"));
		Run("call HUD stopTimer");
		Run("wait 2");
		Assert.Equal("02:03", Text("TimerText"));
		var hud = Obj("HUD");
		Run("call HUD startTimer 1");
		Run("wait 1.1");
		Assert.True(hud == null);
		Assert.Equal("BoyWalk", Scene());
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
		Run("load CycleCar");
		Run("wait 0.1");
		Run("call ScoreManager addScore_game2 30");
		Run("call ScoreManager reduceScore_game2 10");
		Run("call ScoreManager addScore_game1 5");
		Assert.Equal("20", Text("ScoreText"));
		Commands.Start(dataPath);
		Assert.Equal(5, ScoreManager.Instance.getScore_game1());
		Assert.Equal(20, ScoreManager.Instance.getScore_game2());
		Run("call ScoreManager resetScores");
		Assert.Equal(0, ScoreManager.Instance.getScore_game2());
	}

	[Fact]
	public void J7_EffectsFollowTheMutesOfTheScenesHud()
	{
		Run("load BoyWalk");
		Run("wait 0.1");
		Run("click AudioButton");
		foreach (var effect in new[] { "playButtonSound", "playRightAnswers", "playWrongAnswers", "playLevelFail", "playWellDoneOnGameCompletion",
			"playWellDoneAfterRules", "playWellDoneOnGameCompletion_car", "PlayCrashSound", "PlayBrakeSound" })
			Run("call AudioHandler " + effect);
		Assert.Null(Fx.lastPlayed);
		Run("click AudioButton");
		Run("call AudioHandler playLevelFail");
		Assert.Equal("levelFail", Fx.lastPlayed.name);

		Run("load TopDown");
		Run("wait 0.1");
		var hud = TopDownHUDControler.Instance;
		hud.SfxMuted = hud.BgMuted = true;
		var before = Fx.lastPlayed;
		Run("call AudioHandler PlayCrashSound");
		Run("call AudioHandler playRightAnswers");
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
		Host.Log = lines.Add;
		Run("click LeaderboardButton");
		Host.Log = System.Console.WriteLine;
		Assert.Contains("Play Games: leaderboard UI requested", lines);
		Commands.Start(dataPath);
		Run("load TopDown");
		Run("wait 0.1");
		Run("click PostScoreButton");
		Assert.EndsWith("===score : 2", Text("LeaderboardText"));
	}

	[Fact]
	public void Timer_NeitherCountsTwiceOnASecondStartNorRunsWhilePaused()
	{
		Run("load BoyWalk");
		Run("call HUD startTimer 125");
		Run("wait 0.5");
		Run("call HUD startTimer 125");
		Run("wait 1");
		Assert.Equal("02:04", Text("TimerText"));
		Run("click PauseButton");
		Run("wait 3");
		Assert.Equal("02:04", Text("TimerText"));
		Run("click PauseButton");
		Run("wait 1");
		Assert.Equal("02:03", Text("TimerText"));
	}

	[Fact]
	public void Mutes_OfAnEarlierScenesHudDoNotSilenceTheNextScene()
	{
		Run("load BoyWalk");
		Run("wait 0.1");
		Run("click AudioButton");
		Run("load CycleCar");
		Run("wait 0.1");
		Assert.True(Music.isPlaying);
		Run("call AudioHandler playLevelFail");
		Assert.Equal("levelFail", Fx.lastPlayed.name);
		Run("load TopDown");
		Run("wait 0.1");
		Run("call AudioHandler playWrongAnswers");
		Assert.Equal("wrongAnswer", Fx.lastPlayed.name);
	}
}
