using UnityEngine;
using UnityEngine.UI;
using Assets.UltimateIsometricToolkit.Scripts.Core;
using UltimateIsometricToolkit.physics;

// The part the classic scenes (BoyWalk, BoyWithBall, Car, CycleCar, FinalCar) and the landing page share.
// UI() builds: Main Camera; AudioHandler (two AudioSources, blank clips named after their fields); ScoreManager;
// HUD (TimerText, ScoreText, AudioButton with AudioOn/AudioOff, PauseButton, PausedPopup, ControllerPad with the
// arrow hold buttons ForwardButton/BackButton/LeftButton/RightButton); and the UIHandler object holding
// SplashScreen, CrossMark, Loader, NotificationText, WellDonePopup, WellDoneContinuePopup (ShowHideGameobject
// replays its showing, score and cheer, 0.5 s after it first shows; all its buttons leave the scene), CarGamePopups
// (Wrong, Overlay, Effect, Popup, hint boards), AreUSurePopup, AndroidBackButton, InGameController (Arrow,
// LookButton), BrakeButton, AcceleratorButton and the tutorials. Popups, screens and pedals start inactive.
// A scene builds its own objects and popups after UI() and sets the UIHandler fields it needs on the returned
// handler (Awake runs after the builder returns). The arrow buttons: ui.HUD.GetComponent<HUD>().controllerPad
// .GetComponentsInChildren<PlayerButtonController>(). A scene whose UIHandler must hear CarHandler.OnPlayerHit
// creates its CarHandler before calling UI().
// Also shared by the scenes: the rules quiz (RulesScreen, QuizCells), a staged rule popup's parts (Parts), and
// iso boxes and rule zones (Box, Zone).
static class ClassicScene
{
	public static UIHandler UI()
	{
		var cam = Make.Add<Camera>("Main Camera");
		cam.gameObject.tag = "MainCamera";

		var audio = Make.Add<AudioHandler>("AudioHandler");
		audio.audioSource_bg = audio.gameObject.AddComponent<AudioSource>();
		audio.audioSource_bg.loop = true;
		audio.audioSource_effects = audio.gameObject.AddComponent<AudioSource>();
		audio.bgMusic = Make.Art<AudioClip>("bgMusic");
		audio.buttonSound = Make.Art<AudioClip>("buttonSound");
		audio.rightAnswer = Make.Art<AudioClip>("rightAnswer");
		audio.wrongAnswer = Make.Art<AudioClip>("wrongAnswer");
		audio.levelFail = Make.Art<AudioClip>("levelFail");
		audio.wellDoneOnGameCompletion = Make.Art<AudioClip>("wellDoneOnGameCompletion");
		audio.wellDoneAfterRules = Make.Art<AudioClip>("wellDoneAfterRules");
		audio.wellDoneOnGameCompletion_car = Make.Art<AudioClip>("wellDoneOnGameCompletion_car");
		audio.crash = Make.Art<AudioClip>("crash");
		audio.brake = Make.Art<AudioClip>("brake");

		Make.Add<ScoreManager>("ScoreManager");

		var hud = Make.Add<HUD>("HUD");
		var h = hud.transform;
		hud.timerText = Make.Text("TimerText", h);
		hud.scoreUI = Make.Text("ScoreText", h);
		hud.audioBtn = Make.Button("AudioButton", h);
		hud.audioBtn.onClick.AddListener(hud.callback_audioBtn);
		hud.audioBtn_ON = Make.Add<Image>("AudioOn", hud.audioBtn.transform);
		hud.audioBtn_ON.sprite = Make.Art<Sprite>("audio_on");
		hud.audioBtn_OFF = Make.Add<Image>("AudioOff", hud.audioBtn.transform);
		hud.audioBtn_OFF.sprite = Make.Art<Sprite>("audio_off");
		Make.Button("PauseButton", h).onClick.AddListener(hud.callback_pause);
		hud.pausedPopup = Make.Obj("PausedPopup", h, false);
		hud.controllerPad = Make.Obj("ControllerPad", h);
		Arrow("ForwardButton", hud.controllerPad, Direction.Forward);
		Arrow("BackButton", hud.controllerPad, Direction.Back);
		Arrow("LeftButton", hud.controllerPad, Direction.Left);
		Arrow("RightButton", hud.controllerPad, Direction.Right);

		var ui = Make.Add<UIHandler>("UIHandler");
		var u = ui.transform;
		ui.HUD = h;

		var splash = Make.Add<SplashScreen>("SplashScreen", u, false);
		Make.Button("PlayButton", splash.transform).onClick.AddListener(splash.callback_play);
		Make.Button("OptionsButton", splash.transform).onClick.AddListener(splash.callback_options);
		ui.splashScreen = splash.transform;

		ui.cross_mark = Make.Obj("CrossMark", u, false).transform;
		ui.Loader = Make.Obj("Loader", u, false);
		ui.NotificationText = Make.Text("NotificationText", u);
		ui.NotificationText.transform.localScale = Vector3.zero;

		ui.popup_wellDone = WellDone("WellDonePopup", u);
		ui.popup_wellDoneContinue = WellDone("WellDoneContinuePopup", u);
		ui.popup_wellDoneContinue.gameObject.AddComponent<ShowHideGameobject>();

		ui.BrakeButton = Make.Add<PlayerButtonController>("BrakeButton", u, false);
		ui.AcceleratorButton = Make.Add<PlayerButtonController>("AcceleratorButton", u, false);

		var cg = Make.Add<CarGamePopups>("CarGamePopups", u, false);
		var c = cg.transform;
		cg.wrong = Make.Obj("Wrong", c, false);
		cg.overlay = Make.Obj("Overlay", c, false);
		cg.effectAnim = Make.Add<Animator>("Effect", c, false);
		cg.popup = Make.Obj("Popup", c, false);
		cg.ruleText = Make.Text("RuleText", cg.popup.transform);
		cg.continueBtn = Make.Button("ContinueButton", cg.popup.transform);
		cg.continueBtn.onClick.AddListener(cg.callback_continue);
		cg.hint_school = Make.Obj("HintSchool", c, false);
		cg.hint_signal = Make.Obj("HintSignal", c, false);
		cg.hint_shop = Make.Obj("HintShop", c, false);
		cg.hint_zebraCrossing = Make.Obj("HintZebraCrossing", c, false);
		cg.hint_phone = Make.Obj("HintPhone", c, false);
		Make.Button("PhoneYesButton", cg.hint_phone.transform).onClick.AddListener(cg.phonePicked_yes);
		Make.Button("PhoneNoButton", cg.hint_phone.transform).onClick.AddListener(cg.phonePicked_no);
		cg.hint_loudMusic = Make.Obj("HintLoudMusic", c, false);
		Make.Button("MusicYesButton", cg.hint_loudMusic.transform).onClick.AddListener(cg.loudMusic_yes);
		Make.Button("MusicNoButton", cg.hint_loudMusic.transform).onClick.AddListener(cg.loudMusic_no);
		cg.brake = ui.BrakeButton.gameObject;
		cg.accelerator = ui.AcceleratorButton.gameObject;
		ui.carGame_popupCollection = c;

		var sure = Make.Add<AreUSurePopup>("AreUSurePopup", u, false);
		Make.Button("YesButton", sure.transform).onClick.AddListener(sure.callback_yes);
		Make.Button("NoButton", sure.transform).onClick.AddListener(sure.callback_no);
		ui.areUSurePopup = sure.gameObject;
		Make.Add<AndroidBackButton>("AndroidBackButton", u).areUSurePopup = sure;

		var igc = Make.Add<InGameController>("InGameController", u, false);
		Make.Add<ArrowController>("Arrow", igc.transform);
		var look = Make.Button("LookButton", igc.transform);
		look.onClick.AddListener(igc.callback_lookLeftRight);
		look.gameObject.SetActive(false);
		igc.lookLeftRightButton = look.gameObject;
		ui.inGameController = igc.transform;

		var kid = Make.Add<KidTutorial>("TutorialBoyWalk", u, false);
		kid.gameObject.AddComponent<Image>();
		kid.appKeys = new[] { Make.Obj("AppKeys", kid.transform, false) };
		kid.keyboardKey = Make.Obj("KeyboardKey", kid.transform);
		ui.TutorialBoyWalk = kid.gameObject;
		ui.tutorialBoyWalk_Sprite_App = Make.Art<Sprite>("tutorialBoyWalk_app");
		var cycle = Make.Add<CycleTutorial>("TutorialCycle", u, false);
		cycle.gameObject.AddComponent<Image>();
		cycle.appKeys = new[] { Make.Obj("AppKeys", cycle.transform, false) };
		cycle.keyboardKey = Make.Obj("KeyboardKey", cycle.transform);
		ui.TutorialCycle = cycle.gameObject;
		ui.tutorialCycle_Sprite_App = Make.Art<Sprite>("tutorialCycle_app");
		ui.TutorialFinalCar = Make.Obj("TutorialFinalCar", u, false);
		return ui;
	}

	// The rules quiz screen (BoyWalk, FinalCar), inactive under parent; the scene sets its UIHandler field.
	// cellParent (Cells) holds the cells; the scripts never read it.
	public static RulesScreens RulesScreen(Transform parent)
	{
		var rules = Make.Add<RulesScreens>("RulesScreens", parent, false);
		var r = rules.transform;
		rules.parent = rules.gameObject;
		rules.clickEffect = Host.Prefab("ClickEffect");
		rules.rulesToFollowText = Make.Text("RulesToFollowText", r, "Rules to follow");
		rules.rulesToFollowText.gameObject.SetActive(false);
		rules.tempBg = Make.Obj("TempBg", r);
		rules.text_yes = Make.Obj("TextYes", r);
		rules.text_no = Make.Obj("TextNo", r);
		rules.cellParent = Make.Obj("Cells", r);
		rules.cellArray = QuizCells(rules.cellParent.transform, rules.callback_tick_right, rules.callback_tick_wrong);
		Make.Button("StartGameButton", r).onClick.AddListener(rules.callback_startGame);
		return rules;
	}

	// The quiz layout every rules screen uses: four cells (Cell1..4 with a SerialNumber text), each holding
	// Button_right_n and Button_wrong_n whose first child is the tick mark.
	public static GameObject[] QuizCells(Transform parent, System.Action<int> right, System.Action<int> wrong)
	{
		var cells = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			int n = i + 1;
			cells[i] = Make.Obj("Cell" + n, parent);
			cells[i].transform.position = new Vector3(540, 1400 - 200 * i, 0);
			Make.Text("SerialNumber", cells[i].transform, n.ToString());
			var yes = Make.Button("Button_right_" + n, cells[i].transform);
			Make.Obj("Tick", yes.transform, false);
			yes.onClick.AddListener(() => right(n));
			var no = Make.Button("Button_wrong_" + n, cells[i].transform);
			Make.Obj("Cross", no.transform, false);
			no.onClick.AddListener(() => wrong(n));
		}
		return cells;
	}

	// A staged rule popup's parts under p, all hidden but the effect (the popup's OnEnable plays them): Wrong,
	// Overlay, Effect (its Animator), Popup with a ContinueButton.
	public static void Parts(Transform p, UnityEngine.Events.UnityAction onContinue, out GameObject wrong, out GameObject overlay, out Animator effect, out GameObject popup)
	{
		wrong = Make.Obj("Wrong", p, false);
		overlay = Make.Obj("Overlay", p, false);
		effect = Make.Add<Animator>("Effect", p);
		popup = Make.Obj("Popup", p, false);
		Make.Button("ContinueButton", popup.transform).onClick.AddListener(onContinue);
	}

	// A rule zone: a RuleController on an iso trigger box.
	public static RuleController Zone(string name, Rules rule, Vector3 at, Vector3 size, Direction next = Direction.None, int id = 0)
	{
		var zone = Make.Add<RuleController>(name);
		zone.Rule = rule;
		zone.NextDirection = next;
		zone.Id = id;
		Box(zone.gameObject, at, size, true);
		return zone;
	}

	public static void Box(GameObject go, Vector3 at, Vector3 size, bool trigger)
	{
		go.AddComponent<IsoTransform>().Position = at;
		var box = go.AddComponent<IsoBoxCollider>();
		box.Size = size;
		box.isTrigger = trigger;
	}

	static void Arrow(string name, GameObject pad, Direction d)
	{
		Make.Add<PlayerButtonController>(name, pad.transform).direction = d;
	}

	static Transform WellDone(string name, Transform parent)
	{
		var w = Make.Add<WellDonePopup>(name, parent, false);
		w.scoreUI = Make.Text("ScoreText", w.transform);
		Make.Button("ContinueButton", w.transform).onClick.AddListener(w.callback_continue);
		Make.Button("RestartButton", w.transform).onClick.AddListener(w.callback_restart);
		Make.Button("OptionsButton", w.transform).onClick.AddListener(w.callback_options);
		return w.transform;
	}
}
