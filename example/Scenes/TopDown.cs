/*
 * Builds the top-down driving scene entirely from code: score and audio objects, the player's car,
 * the level controller, a follow camera, the HUD with pedals and speedometer, every popup screen,
 * the leaderboard and sharing objects, and last the road with its zones, cars, walkers and
 * signals. Build is the only entry point, and its helpers return what they create so it can be
 * stored in the controllers' fields. The static road transform is set by BuildRoad and read by
 * Zone, Car, Walker and Signal, so those helpers work only after BuildRoad has created it. Most
 * screens are created inactive under the UI controller, but the info popup starts active.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// Scene 6: the top-down car game. The road runs up the y axis, its levels as the summaries name them: CITY LIMIT
// (school, zebra, signal, phone, fog) to the first summary at 135; OLD BRIDGE (overtaking, an ambulance, a car ahead,
// a soiled patch, the old bridge, night) to 345; HIGHWAY (at night: work ahead, a broken-down car, a yellow line;
// then a night signal) to the last summary at 455 and the finish at 465. Lanes: x -1.72, -0.6, 0.6, 1.72.
static class TopDownScene
{
	/// <summary>
	/// Parent of the road objects. It is null until BuildRoad assigns it, and Zone falls back to it
	/// when it is given no parent.
	/// </summary>
	static Transform road;

	/// <summary>
	/// The order matters: the UI controller needs the speedometer from BuildHud, the leaderboard
	/// wiring needs BuildScreens, and BuildRoad needs the level controller.
	/// </summary>
	public static void Build()
	{
		Make.Add<TopDownScoreManager>("TopDownScoreManager");

		var audio = Make.Add<AudioHandler>("AudioHandler");
		// Two sources on one object: the background source is set to loop, while the effects
		// source keeps the default of not looping.
		audio.audioSource_bg = audio.gameObject.AddComponent<AudioSource>();
		audio.audioSource_bg.loop = true;
		audio.audioSource_effects = audio.gameObject.AddComponent<AudioSource>();
		// Make.Art creates an empty asset object that carries only the given name.
		audio.topDownbgMusic = Make.Art<AudioClip>("topDownbgMusic");
		audio.buttonSound = Make.Art<AudioClip>("buttonSound");
		audio.rightAnswer = Make.Art<AudioClip>("rightAnswer");
		audio.wrongAnswer = Make.Art<AudioClip>("wrongAnswer");
		audio.crash = Make.Art<AudioClip>("crash");
		audio.brake = Make.Art<AudioClip>("brake");

		// The player's car, in Lane2 at the start of the town road.
		var car = Make.Add<TopDownCarController>("TopDownCarController");
		car.tag = "Player";
		// x -0.6 is the second of the four lanes; the slow car, the ambulance and the highway car
		// are later placed at the same x.
		car.transform.position = new Vector3(-0.6f, 0, 0);
		// Same 0.5 by 1 footprint that Car gives the other vehicles, but this collider is not made
		// a trigger, unlike the ones Box adds.
		car.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 1);
		car.gameObject.AddComponent<AudioSource>().clip = Make.Art<AudioClip>("engine");
		car.IsHighway = false;
		car.RotateGrp = Make.Obj("RotateGrp", car.transform);
		car.NightObject = Make.Obj("NightObject", car.transform);
		// Both indicators start inactive, while RotateGrp and NightObject start active.
		car.LeftIndicator = Make.Obj("LeftIndicator", car.transform, false);
		car.RightIndicator = Make.Obj("RightIndicator", car.transform, false);

		var level = Make.Add<TopDownCarLevelController>("TopDownCarLevelController");
		level.PlayerCar = car;

		var cam = Make.Add<TopDownCameraControler>("TopDownCameraControler");
		cam.tag = "MainCamera";
		// The MainCamera tag lets Camera.main return this camera.
		cam.gameObject.AddComponent<Camera>();
		cam.target = car.transform;

		// BuildHud returns the speedometer because the UI controller made next holds a reference
		// to it.
		var speedo = BuildHud();
		var ui = Make.Add<TopDownUIController>("TopDownUIController");
		ui.SpeedoMeter = speedo;
		// Fills the UI controller's screen fields, including LevelCompleteScreen, which the
		// leaderboard wiring below reads.
		BuildScreens(ui);

		var board = Make.Add<LeaderboardScript>("LeaderboardScript");
		board.textField = Make.Text("LeaderboardText", board.transform);
		Btn("PostScoreButton", board.transform, "Post score").onClick.AddListener(board.callback_postScoreToLeaderboard);
		// The level-complete screen keeps its leaderboard button as a GameObject, so its Button
		// component is fetched to add the listener.
		ui.LevelCompleteScreen.leaderboardButton.GetComponent<Button>().onClick.AddListener(board.callback_showLeaderboard);
		// Its Awake sets FacebookService.Instance as soon as it is added.
		Make.Add<FacebookService>("FacebookService");

		// Runs last because it stores walkers, cars and signals into the level controller created
		// above.
		BuildRoad(level);
	}

	/// <summary>
	/// With no label the button gets no Text child at all.
	/// </summary>
	static Button Btn(string name, Transform parent, string label = null)
	{
		var b = Make.Button(name, parent);
		if (label != null) Make.Text("Text", b.transform, label);
		return b;
	}

	/// <summary>
	/// Gives one object an EventTrigger with two entries: pointer down calls down and pointer up
	/// calls up, so holding the pedal lasts from press to release.
	/// </summary>
	static void Pedal(string name, Transform parent, UnityAction down, UnityAction up)
	{
		var pedal = Make.Add<EventTrigger>(name, parent);
		// Each foreach iteration has its own call variable, so the PointerDown entry calls down
		// and the PointerUp entry calls up.
		foreach (var (id, call) in new[] { (EventTriggerType.PointerDown, down), (EventTriggerType.PointerUp, up) })
		{
			var entry = new EventTrigger.Entry { eventID = id };
			// The event data argument is ignored.
			entry.callback.AddListener(data => call());
			pedal.triggers.Add(entry);
		}
	}

	static GameObject Page(string name, Transform parent, string text)
	{
		// The text is created active and then hidden, and its GameObject is returned rather than
		// the Text.
		var t = Make.Text(name, parent, text);
		t.gameObject.SetActive(false);
		return t.gameObject;
	}

	static SpedoMeterController BuildHud()
	{
		var hud = Make.Add<TopDownHUDControler>("TopDownHUDControler");
		var t = hud.transform;
		hud.Score = Make.Text("Score", t, "0");
		hud.ScoreAnimText = Make.Text("ScoreAnimText", t);
		// The animated score text gets a CanvasGroup next to its Text.
		hud.ScoreAnimText.gameObject.AddComponent<CanvasGroup>();
		hud.FromAnim = Make.Obj("FromAnim", t).transform;
		hud.TargetAnim = Make.Obj("TargetAnim", t).transform;
		// FromAnim keeps the origin while TargetAnim is moved to y 800 in world space.
		hud.TargetAnim.position = new Vector3(0, 800, 0);
		hud.PauseButton = Btn("PauseButton", t);
		hud.pauseSprite = Make.Art<Sprite>("pause");
		hud.playSprite = Make.Art<Sprite>("play");
		hud.SettingButton = Btn("SettingButton", t);
		// SettingOn and SettingOff are both left active here.
		hud.SettingOn = Make.Obj("SettingOn", t);
		hud.SettingOff = Make.Obj("SettingOff", t);
		hud.SoundGrp = Make.Obj("SoundGrp", t);
		var s = hud.SoundGrp.transform;
		hud.BgSoundButton = Btn("BgSoundButton", s);
		hud.SfxSoundButton = Btn("SfxSoundButton", s);
		hud.CloseButton = Btn("CloseButton", s);
		// The mute and unmute states are stored as plain GameObjects, not sprites.
		hud.BgMuteSprite = Make.Obj("BgMuteSprite", s);
		hud.BgUnMuteSprite = Make.Obj("BgUnMuteSprite", s);
		hud.SfxMuteSprite = Make.Obj("SfxMuteSprite", s);
		hud.SfxUnMuteSprite = Make.Obj("SfxUnMuteSprite", s);
		// The pedals: hold objects whose pointer events call GasDown/GasUp and BrakeDown/BrakeUp; it hides itself on Awake.
		var mobile = Make.Add<TopDownMobileControl>("TopDownMobileControl", t);
		Pedal("GasPedal", mobile.transform, mobile.GasDown, mobile.GasUp);
		Pedal("BrakePedal", mobile.transform, mobile.BrakeDown, mobile.BrakeUp);
		// MobileGroup is the pedals' parent, so toggling it shows or hides both pedals at once.
		hud.MobileGroup = mobile.gameObject;
		var speedo = Make.Add<SpedoMeterController>("SpedoMeterController", t);
		speedo.Needle = Make.Obj("Needle", speedo.transform).transform;
		// The seat-belt indicator on the speedometer starts inactive.
		speedo.SeatBeltOn = Make.Obj("SeatBeltOn", speedo.transform, false);
		return speedo;
	}

	static void BuildScreens(TopDownUIController ui)
	{
		var u = ui.transform;

		// The chained assignment stores the tutorial on the UI controller and keeps a local for
		// wiring.
		var tut = ui.TutorialScreen = Make.Add<TopDownCarTutorialScreen>("TopDownCarTutorialScreen", u, false);
		var tt = tut.transform;
		tut.TitleScreen = Page("TitleScreen", tt, "Drive safe: the top-down car game");
		tut.TitleNextButton = Btn("TitleNextButton", tut.TitleScreen.transform, "Next");
		tut.TermsScreen = Page("TermsScreen", tt, "Terms of use");
		var terms = tut.TermsScreen.transform;
		tut.TextBoxReset = Make.Text("TermsText", terms, "Play fair and learn the rules of the road.").gameObject;
		// The cast works because adding a Text gives its object a RectTransform.
		tut.scrollRect = (RectTransform)tut.TextBoxReset.transform;
		tut.Agree = Make.Add<Toggle>("Agree", terms);
		tut.Disagree = Make.Add<Toggle>("Disagree", terms);
		// Both listeners ignore the toggle's new value: any change of Agree reports true and any
		// change of Disagree reports false.
		tut.Agree.onValueChanged.AddListener(on => tut.OnTermsResponse(true));
		tut.Disagree.onValueChanged.AddListener(on => tut.OnTermsResponse(false));
		Btn("ComplaintButton", terms, "Complaints").onClick.AddListener(tut.OpenUrl);
		tut.TermsWarningScreen = Page("TermsWarningScreen", tt, "You must agree to the terms to play.");
		// The two warning buttons differ only in the flag they pass: true for the title button,
		// false for the terms button.
		Btn("WarningTitleButton", tut.TermsWarningScreen.transform, "Back to the title").onClick.AddListener(() => tut.OnTermWarningResponse(true));
		Btn("WarningTermsButton", tut.TermsWarningScreen.transform, "Read the terms again").onClick.AddListener(() => tut.OnTermWarningResponse(false));
		// Unlike the other pages this one is an Image, so it can show the instruction sprites; it
		// starts on Instruction1.
		tut.TutorialScreen = Make.Add<Image>("TutorialScreen", tt, false).gameObject;
		Make.Text("Text", tut.TutorialScreen.transform, "How to drive");
		tut.TutorialNextButton = Btn("TutorialNextButton", tut.TutorialScreen.transform, "Next");
		tut.Instruction1 = Make.Art<Sprite>("Instruction1");
		tut.Instruction2 = Make.Art<Sprite>("Instruction2");
		tut.Instruction3 = Make.Art<Sprite>("Instruction3");
		tut.Instruction4 = Make.Art<Sprite>("Instruction4");
		tut.TutorialScreen.GetComponent<Image>().sprite = tut.Instruction1;
		tut.RuleScreen = Page("RuleScreen", tt, "Rules of the road");
		tut.RuleNextButton = Btn("RuleNextButton", tut.RuleScreen.transform, "Next");
		// The arrow page gets no button.
		tut.ArrowScreen = Page("ArrowScreen", tt, "Press Up to drive");

		// Each quiz gets its own number, which also names its file: mcq1, mcq2, mcq3.
		ui.McqScreen1 = Quiz(u, 1);
		ui.McqScreen2 = Quiz(u, 2);
		ui.McqScreen3 = Quiz(u, 3);

		// The seat-belt popup's own buttons call its board and continue callbacks directly.
		var belt = ui.SeatBeltScreen = Make.Add<WearSeatBeltPopup>("WearSeatBeltPopup", u, false);
		Make.Text("Text", belt.transform, "Wear your seat belt");
		belt.seatBeltImage = Make.Add<Image>("SeatBeltImage", belt.transform);
		belt.seatBeltImage_locked = Make.Art<Sprite>("seatBeltLocked");
		belt.clickHere = Make.Obj("ClickHere", belt.transform);
		belt.arrow = Make.Obj("Arrow", belt.transform);
		belt.seatBeltGreen = Make.Obj("SeatBeltGreen", belt.transform);
		belt.WarningMsg = Make.Text("WarningMsg", belt.transform, "Driving without a seat belt is unsafe.").gameObject;
		Btn("BoardButton", belt.transform, "Board").onClick.AddListener(belt.callback_boardBtn);
		Btn("ContinueButton", belt.transform, "Continue").onClick.AddListener(belt.callback_continue);

		var rule = ui.Rulepopup = Make.Add<TopDownRuleBreakPopup>("TopDownRuleBreakPopup", u, false);
		rule.RuleBreakText = Make.Text("RuleBreakText", rule.transform);
		rule.OkButton = Btn("OkButton", rule.transform, "OK");

		var phone = ui.PhoneRingScreen = Make.Add<PhoneRingingPopup>("PhoneRingingPopup", u, false);
		Make.Text("Text", phone.transform, "Your phone is ringing");
		Btn("AcceptButton", phone.transform, "Accept").onClick.AddListener(phone.callback_accept);
		Btn("DeclineButton", phone.transform, "Decline").onClick.AddListener(phone.callback_decline);

		var fog = ui.FoggyRoadScreen = Make.Add<FoggyRoadPopup>("FoggyRoadPopup", u, false);
		Make.Text("Text", fog.transform, "Foggy road: what do you do?");
		// The fog options are stored on the popup without a listener added here.
		fog.Option1 = Btn("FogOption1", fog.transform, "Slow down, low beam and fog lights on");
		fog.Option2 = Btn("FogOption2", fog.transform, "High beam and keep speed");

		var music = ui.LoudMusicScreen = Make.Add<LoudMusicPopup>("LoudMusicPopup", u, false);
		Make.Text("Text", music.transform, "Set the music volume");
		// The two animators are added with no controller assigned.
		music.soundWaveAnimator_left = Make.Add<Animator>("SoundWaveLeft", music.transform);
		music.soundWaveAnimator_right = Make.Add<Animator>("SoundWaveRight", music.transform);
		music.VolumeSlider = Make.Add<Slider>("VolumeSlider", music.transform);

		var night = ui.NightTimeScreen = Make.Add<TopDownNightTimeController>("TopDownNightTimeController", u, false);
		Make.Text("Text", night.transform, "It is night now");
		night.OkButton = Btn("NightOkButton", night.transform, "OK");

		var head = ui.HeadLightScreen = Make.Add<HeadLightPopup>("HeadLightPopup", u, false);
		// Everything but the warning goes under mainPopup; the warning is a child of the popup
		// itself.
		head.mainPopup = Make.Obj("MainPopup", head.transform);
		var m = head.mainPopup.transform;
		head.HeadLightButton = Btn("HeadLightButton", m);
		head.NextButton = Btn("HeadLightNextButton", m, "Next");
		head.headLightOff = Make.Obj("HeadLightOff", m);
		head.headLightOn = Make.Obj("HeadLightOn", m);
		head.clickHere = Make.Obj("ClickHere", m);
		head.arrow = Make.Obj("Arrow", m);
		head.Msg = Make.Text("Msg", m);
		head.warning = Make.Text("Warning", head.transform, "Turn the headlights on at night.").gameObject;

		var pause = ui.PauseScreen = Make.Add<TopDownPauseController>("TopDownPauseController", u, false);
		Make.Text("Text", pause.transform, "Paused");
		pause.ResumeButton = Btn("ResumeButton", pause.transform, "Resume");
		pause.RestartButton = Btn("RestartButton", pause.transform, "Restart");
		pause.ExitButton = Btn("ExitButton", pause.transform, "Exit");

		BuildSummery(ui);

		var done = ui.LevelCompleteScreen = Make.Add<TopDownLevelComplete>("TopDownLevelComplete", u, false);
		var d = done.transform;
		Make.Text("Text", d, "Level complete");
		// All three grade texts start active.
		done.Grade1 = Make.Text("Grade1", d, "Grade A").gameObject;
		done.Grade2 = Make.Text("Grade2", d, "Grade B").gameObject;
		done.Grade3 = Make.Text("Grade3", d, "Grade C").gameObject;
		done.RestartButton = Btn("RestartButton", d, "Restart");
		done.ExitButton = Btn("ExitButton", d, "Exit");
		done.FbButton = Btn("FbButton", d, "Share");
		// The share popup is the only child of this screen created inactive.
		done.SharePopup = Make.Obj("SharePopup", d, false);
		done.leaderboardButton = Btn("LeaderboardButton", d, "Leaderboard").gameObject;
		Btn("LinkButton", d, "roadacademy").onClick.AddListener(done.OnLinkClicked);

		// Created without the inactive flag, so unlike the other screens the info popup starts
		// active.
		var info = ui.InfoScreen = Make.Add<InfoPopup>("InfoPopup", u);
		info.SlideGroup = Make.Obj("SlideGroup", info.transform);
		info.Logo = Make.Add<Image>("Logo", info.SlideGroup.transform);
		info.InfoText = Make.Text("InfoText", info.SlideGroup.transform);
		info.SlideTo = Make.Obj("SlideTo", info.transform);
		// The slide target is placed at world x 2000, and AnimTime below is set to 0.5.
		info.SlideTo.transform.position = new Vector3(2000, 0, 0);
		info.AnimTime = 0.5f;
		info.SchoolLogo = Make.Art<Sprite>("SchoolLogo");
		info.HighwayLogo = Make.Art<Sprite>("HighwayLogo");
		info.WorkLogo = Make.Art<Sprite>("WorkLogo");
		info.BridgeLogo = Make.Art<Sprite>("BridgeLogo");
		info.SignalLogo = Make.Art<Sprite>("SignalLogo");
		info.ZebraLogo = Make.Art<Sprite>("ZebraLogo");
		info.AmbulanceLogo = Make.Art<Sprite>("AmbulanceLogo");
		info.ObstacleLogo = Make.Art<Sprite>("ObstacleLogo");
		info.SpeedLimitLogo = Make.Art<Sprite>("SpeedLimitLogo");
	}

	// A quiz popup with five cards (one per line of its file) in a scroll list, a pointer per card and the well done group.
	static MCQPopup Quiz(Transform parent, int n)
	{
		// The popup starts inactive and its fileName is mcq followed by n, e.g. mcq2 for n 2.
		var q = Make.Add<MCQPopup>("MCQPopup" + n, parent, false);
		q.fileName = "mcq" + n;
		var t = q.transform;
		q.QuestionGrp = Make.Obj("QuestionGrp", t);
		var g = q.QuestionGrp.transform;
		q.Scroll = Make.Add<ScrollRectEnsureVisible>("ScrollRectEnsureVisible", g);
		var scroll = q.Scroll.gameObject.AddComponent<ScrollRect>();
		scroll.content = (RectTransform)Make.Obj("Content", q.Scroll.transform).transform;
		// Only vertical scrolling is allowed, matching the vertical stack of cards below.
		scroll.horizontal = false;
		q.McqList = new System.Collections.Generic.List<MCQConroller>();
		q.McqPointers = new System.Collections.Generic.List<GameObject>();
		// One right sprite and one wrong sprite are shared by all five cards.
		var right = Make.Art<Sprite>("right");
		var wrong = Make.Art<Sprite>("wrong");
		for (int i = 1; i <= 5; i++)
		{
			var c = Make.Add<MCQConroller>("MCQConroller" + i, scroll.content);
			// Cards stack 700 apart going down: card 1 at y 0, card 3 at -1400, card 5 at -2800.
			c.transform.localPosition = new Vector3(0, -700 * (i - 1), 0);
			c.Question = Make.Text("Question", c.transform);
			c.Options = new System.Collections.Generic.List<Text>();
			c.ImageList = new System.Collections.Generic.List<Image>();
			c.rightColor = right;
			c.WrongColor = wrong;
			for (int k = 1; k <= 4; k++)
			{
				// Each option is a button whose event calls OnOptionSelected(k): click Card<i>Option<k>.
				int option = k;
				var b = Make.Button("Card" + i + "Option" + k, c.transform);
				b.onClick.AddListener(() => c.OnOptionSelected(option));
				// ImageList and Options are filled in the same order, so index k - 1 in both
				// refers to option k.
				c.ImageList.Add(b.image);
				c.Options.Add(Make.Text("Text", b.transform));
			}
			q.McqList.Add(c);
			// Each card's pointer goes under QuestionGrp, not the scroll content, so pointers do
			// not scroll with the cards.
			q.McqPointers.Add(Make.Obj("McqPointer" + i, g));
		}
		q.NextQuestionButton = Btn("NextQuestionButton", g, "Next");
		q.ClickHere = Make.Obj("ClickHere", g);
		// Two next buttons: NextQuestionButton sits in the question group, NextButton directly on
		// the popup.
		q.NextButton = Btn("NextButton", t, "Next");
		q.WellDoneGrp = Make.Text("WellDoneGrp", t, "Well done!").gameObject;
		var w = q.WellDoneGrp.transform;
		// Both the keyboard hint and the pedal hint are created active under the well done group.
		q.WellDoneWeb = Make.Text("WellDoneWeb", w, "Press Up to drive").gameObject;
		q.WellDoneMobile = Make.Text("WellDoneMobile", w, "Press the pedal to drive").gameObject;
		q.WelldoneOkButton = Btn("WelldoneOkButton", w, "OK");
		return q;
	}

	static void BuildSummery(TopDownUIController ui)
	{
		// Parented to the UI controller and created inactive, like the other popups.
		var s = ui.SummeryScreen = Make.Add<TopDownSummeryPopup>("TopDownSummeryPopup", ui.transform, false);
		s.LevelSummery = Make.Obj("LevelSummery", s.transform);
		var l = s.LevelSummery.transform;
		// The layout group stacks the level summary's children vertically.
		s.SummeryLayoutGrp = s.LevelSummery.AddComponent<VerticalLayoutGroup>();
		s.Summery1 = Make.Text("Summery1", l, "CITY LIMIT").gameObject;
		s.Summery2 = Make.Text("Summery2", l, "OLD BRIDGE").gameObject;
		s.Summery3 = Make.Text("Summery3", l, "HIGHWAY").gameObject;
		s.Mcq = Make.Text("Mcq", l);
		s.Obstecle = Make.Text("Obstecle", l);
		s.Total = Make.Text("Total", l);
		// The next button gets no label from Btn; its text is a separately stored ButtonText.
		s.NextButton = Btn("SummeryNextButton", l);
		s.ButtonText = Make.Text("ButtonText", s.NextButton.transform);
		s.RestartButton = Btn("SummeryRestartButton", l, "Restart");

		s.FinalSummery = Make.Obj("FinalSummery", s.transform);
		var f = s.FinalSummery.transform;
		s.FinalLayOutGrp = s.FinalSummery.AddComponent<VerticalLayoutGroup>();
		// Eighteen texts, three for each two-letter prefix, numbered 1 to 3.
		s.CQ1 = Make.Text("CQ1", f); s.CQ2 = Make.Text("CQ2", f); s.CQ3 = Make.Text("CQ3", f);
		s.WQ1 = Make.Text("WQ1", f); s.WQ2 = Make.Text("WQ2", f); s.WQ3 = Make.Text("WQ3", f);
		s.SQ1 = Make.Text("SQ1", f); s.SQ2 = Make.Text("SQ2", f); s.SQ3 = Make.Text("SQ3", f);
		s.CH1 = Make.Text("CH1", f); s.CH2 = Make.Text("CH2", f); s.CH3 = Make.Text("CH3", f);
		s.WH1 = Make.Text("WH1", f); s.WH2 = Make.Text("WH2", f); s.WH3 = Make.Text("WH3", f);
		s.SH1 = Make.Text("SH1", f); s.SH2 = Make.Text("SH2", f); s.SH3 = Make.Text("SH3", f);
		s.FinalTotal = Make.Text("FinalTotal", f);
		s.FinalSummeryOkButton = Btn("FinalSummeryOkButton", f, "OK");
	}

	// A trigger zone of the road: a box across the road (or one lane when w is small) at height y.
	static TopDownRuleController Zone(string name, Rules rule, float y, bool trigger = false, float arg = 0, Transform parent = null, float x = 0, float w = 6)
	{
		// With the default width of 6 the box spans the road, whose outer lanes sit at x ±1.72.
		// For example WorkSite uses x -0.6 and w 0.8, covering x -1.0 to -0.2 in one lane.
		var z = Make.Add<TopDownRuleController>(name, parent != null ? parent : road);
		// Position is set in world space after parenting, so a zone placed under another zone
		// still sits at its own x and y.
		z.transform.position = new Vector3(x, y, 0);
		Box(z, w, 1);
		z.Rule = rule;
		z.IsTriggerPoint = trigger;
		z.Arg = arg;
		return z;
	}

	static void Box(Component c, float w, float h)
	{
		var box = c.gameObject.AddComponent<BoxCollider2D>();
		box.size = new Vector2(w, h);
		// The colliders from Box are triggers, so the zones and the other cars detect overlaps
		// without blocking.
		box.isTrigger = true;
	}

	// A timed zone (school, zebra, signal): entering starts a 3 s reward; reaching its check zone first is a break.
	static TopDownRuleController Timed(string name, Rules rule, float y, float check, bool trigger, float arg = 0)
	{
		// The check zone is a child of the timed zone with no trigger flag, no arg and full width.
		// For example SchoolSafe sits at y 40 and its check at 48.
		var z = Zone(name, rule, y, trigger, arg);
		z.CheckPoint = Zone(name + "Check", rule, check, false, 0, z.transform).gameObject;
		return z;
	}

	static TopDownOtherCarController Car(string name, Rules rule, int arg, float x, float y, float speed, bool down, bool active)
	{
		// The active flag lets a car be placed but hidden; the ambulance and the highway car start
		// inactive.
		var c = Make.Add<TopDownOtherCarController>(name, road, active);
		c.transform.position = new Vector3(x, y, 0);
		Box(c, 0.5f, 1);
		c.rule = rule;
		c.arg = arg;
		c.speed = speed;
		c.MovingDown = down;
		return c;
	}

	static PersonWalkController Walker(string name, float x, float y)
	{
		var p = Make.Add<PersonWalkController>(name, road);
		p.transform.position = new Vector3(x, y, 0);
		return p;
	}

	static TopDownSignalControler Signal(string name, float y)
	{
		var s = Make.Add<TopDownSignalControler>(name, road);
		// Signals sit at x 1.5 at the y of their check zone: 98 for the town signal, 433 for the
		// night one.
		s.transform.position = new Vector3(1.5f, y, 0);
		s.RedLight = Make.Add<SpriteRenderer>("Red", s.transform);
		s.YellowLight = Make.Add<SpriteRenderer>("Yellow", s.transform);
		s.GreenLight = Make.Add<SpriteRenderer>("Green", s.transform);
		return s;
	}

	static void BuildRoad(TopDownCarLevelController level)
	{
		// Must come first, because every helper below parents its object to road.
		road = Make.Obj("Road").transform;

		// Level 1: the town.
		Zone("School", Rules.SchoolAhead, 30, true);
		// Arg 1 and no trigger flag, unlike the School zone at 30 that precedes it.
		Timed("SchoolSafe", Rules.SchoolAhead, 40, 48, false, 1);
		// The two school walkers stand at y 44 and 45, between SchoolSafe at 40 and its check at
		// 48.
		level.schoolBoy1 = Walker("SchoolBoy", -2.5f, 44);
		level.schoolGirl1 = Walker("SchoolGirl", -2.8f, 45);
		Timed("Zebra", Rules.ZebraCrossing, 65, 73, true);
		// The zebra crossers stand at y 73, the zebra check height, spaced 0.5 apart from x -2.5
		// to -4.
		level.zebraCorsser1 = Walker("ZebraCrosser1", -2.5f, 73);
		level.zebraCrosser2 = Walker("ZebraCrosser2", -3f, 73);
		level.zebraCorsser3 = Walker("ZebraCrosser3", -3.5f, 73);
		level.zebraCrosser4 = Walker("ZebraCrosser4", -4f, 73);
		Timed("Signal", Rules.KnowYourSignal, 90, 98, true);
		// The signal controller goes on the level controller so the level can reach the lights.
		level.Signal = Signal("TopDownSignalControler", 98);
		Zone("Phone", Rules.TalkingOnPhone, 110);
		Zone("Fog", Rules.FoggyRoad, 118);
		// A summary zone's arg is the level number it closes: 1 here, 2 at 345, 3 at 455.
		Zone("Summery1", Rules.Summery, 135, false, 1);

		// Level 2: the old bridge road: overtaking, an ambulance, a car ahead, a soiled patch, the old bridge, then night.
		// The scripts fix where the ambulance starts (153), where a break with it or with HighwayCar restarts (166.5)
		// and where HighwayCar leaves the road (278), so these two stay on this level's stretch.
		Zone("Overtake", Rules.OvertakeSlowObject, 145, true);
		// The slow car has speed 0 and stays in the player's lane at 150, between the Overtake
		// zone at 145 and OvertakeEnd at 152.
		Car("SlowCar", Rules.OvertakeSlowObject, 0, -0.6f, 150, 0, false, true);
		Zone("OvertakeEnd", Rules.OvertakeSlowObject, 152);
		Zone("Ambulance", Rules.Ambulance, 165, true);
		// Inactive at y 153 with speed 15, the highest speed of the cars built here.
		level.Ambulance = Car("Ambulance", Rules.Ambulance, 0, -0.6f, 153, 15, false, false);
		var act = Make.Add<AmbulanceTrigger>("AmbulanceTrigger", level.Ambulance.transform);
		// The AmbulanceTrigger box, 0.8 by 8, is centred 5 ahead of the ambulance, so with the
		// ambulance at 153 it spans y 154 to 162.
		act.transform.localPosition = new Vector3(0, 5, 0);
		Box(act, 0.8f, 8);
		Zone("AmbulanceEnd", Rules.Ambulance, 215);
		// This zone's arg 2 is the same arg given to HighwayCar.
		Zone("HighwayCars", Rules.OppMovingCar, 250, true, 2);
		level.HighwayCar3 = Car("HighwayCar", Rules.Highway, 2, -0.6f, 262, 4, false, false);
		Zone("SoiledPatch", Rules.SlowDownOnSoiledPatch, 285, true);
		Zone("SoiledPatchCheck", Rules.SlowDownOnSoiledPatch, 290);
		Zone("BridgeAhead", Rules.OldBridgeAhead, 295);
		// The returned zone is also marked as a speed tracker.
		Zone("Bridge", Rules.OldBridgeAhead, 300, true).IsSpeedTracker = true;
		Zone("BridgeCars", Rules.OppMovingCar, 302, true, 1);
		// Both bridge cars move down at speed 4 in the x 0.6 lane, 8 apart, sharing arg 1 with the
		// BridgeCars zones.
		level.BridgeCar2 = Car("BridgeCar2", Rules.OppMovingCar, 1, 0.6f, 320, 4, true, true);
		level.BridgeCar3 = Car("BridgeCar3", Rules.OppMovingCar, 1, 0.6f, 328, 4, true, true);
		Zone("BridgeEnd", Rules.OldBridgeAhead, 330, true);
		Zone("BridgeCarsEnd", Rules.OppMovingCar, 332, false, 1);
		Zone("Night", Rules.NightTime, 338);
		Zone("Summery2", Rules.Summery, 345, false, 2);

		// Level 3: the highway at night, with work ahead, a broken-down car and a yellow line; off it, a night signal.
		Zone("Highway", Rules.Highway, 352, true);
		// Two zones share y 352: the triggering Highway zone and HighwayAhead with arg 1.
		Zone("HighwayAhead", Rules.Highway, 352, false, 1);
		var work = Zone("WorkAhead", Rules.WorkAhead, 362, true);
		// WorkSpeed is a speed tracker with arg 70, parented to the work zone like WorkSite.
		Zone("WorkSpeed", Rules.WorkAhead, 368, false, 70, work.transform).IsSpeedTracker = true;
		Zone("WorkSite", Rules.WorkAhead, 373, false, 0, work.transform, -0.6f, 0.8f);
		Zone("BreakDown", Rules.BreakDownCarOnLeft, 378, true);
		var broken = Zone("BreakDownCar", Rules.BreakDownCarOnLeft, 386, false, 0, null, -0.6f, 0.8f);
		// AddComponent returns the SpriteRenderer, whose gameObject is the same zone object, so
		// the animator sits next to the renderer.
		var anim = broken.gameObject.AddComponent<SpriteRenderer>().gameObject.AddComponent<BreakDownCarAnimator>();
		anim.s1 = Make.Art<Sprite>("BreakDownCar1");
		anim.s2 = Make.Art<Sprite>("BreakDownCar2");
		// At the same y as the broken-down car but in the x 0.6 lane, with arg 1.
		Zone("BreakDownPass", Rules.BreakDownCarOnLeft, 386, false, 1, null, 0.6f, 0.8f);
		Zone("YellowLine", Rules.HighwayYellow, 392, true);
		Zone("YellowLineEnd", Rules.HighwayYellow, 405);
		Zone("HighwayEnd", Rules.Highway, 412);
		Timed("NightSignal", Rules.KnowYourSignal, 425, 433, true);
		// The night signal sits at its check height, 433, like the town signal.
		level.NightSignal = Signal("NightSignalControler", 433);
		Zone("Summery3", Rules.Summery, 455, false, 3);
		// The finish lies 10 past the last summary zone at 455.
		Zone("Finish", Rules.LevelComplete, 465);
	}
}
