using UnityEngine;
using Assets.UltimateIsometricToolkit.Scripts.Core;
using UltimateIsometricToolkit.controller;
using UltimateIsometricToolkit.physics;

// Scene 1: the walking game. The boy (SimpleIsoObjectController, Speed 5) starts at (0, 0, 0) on the south
// footpath (z 0) facing forward (+x); the road lies between z 1.5 and 8.5, the north footpath at z 10.
// Route: points at x 5; the road edge (footpath rule) along x 0-13; look left-right at x 15, crossing north;
// signal ahead (Id 99) at x 20; the signal's zone at x 25 (green 3 s after leaving it), its crossing south
// through the SignalController (z 3-6); zebra ahead at (25, 0, 0); off the zebra Id 2 (x 29-33) and Id 1
// (x 37-41) on the south road edge; the zebra at x 35, crossing north to the finish at (35, 0, 10).
static class BoyWalkScene
{
	public static void Build()
	{
		var cars = Make.Add<CarHandler>("CarHandler");
		cars.FrontRightCar = Car("FrontRightCar");
		cars.BackLeftCar = Car("BackLeftCar");
		var ui = ClassicScene.UI();
		var u = ui.transform;
		Make.Add<Level1Controller>("Level1Controller");
		Make.Add<PinchZoom>("PinchZoom");

		var title = Make.Add<TitleScreen>("TitleScreen", u, false);
		Make.Button("NextButton", title.transform).onClick.AddListener(title.callback_next);
		ui.titleScreen = title.transform;

		var rules = Make.Add<RulesScreens>("RulesScreens", u, false);
		var r = rules.transform;
		rules.parent = rules.gameObject;
		rules.clickEffect = Host.Prefab("ClickEffect");
		rules.rulesToFollowText = Make.Text("RulesToFollowText", r, "Rules to follow");
		rules.rulesToFollowText.gameObject.SetActive(false);
		rules.tempBg = Make.Obj("TempBg", r);
		rules.text_yes = Make.Obj("TextYes", r);
		rules.text_no = Make.Obj("TextNo", r);
		rules.cellParent = Make.Obj("Cells", r);
		rules.cellArray = new GameObject[4];
		for (int i = 1; i <= 4; i++)
		{
			int n = i;
			var cell = Make.Obj("Cell" + n, rules.cellParent.transform);
			cell.transform.position = new Vector3(540, 1400 - 200 * n, 0);
			Make.Text("SerialNumber", cell.transform, n.ToString());
			var right = Make.Button("Button_right_" + n, cell.transform);
			right.onClick.AddListener(() => rules.callback_tick_right(n));
			Make.Obj("Tick", right.transform, false);
			var wrong = Make.Button("Button_wrong_" + n, cell.transform);
			wrong.onClick.AddListener(() => rules.callback_tick_wrong(n));
			Make.Obj("Cross", wrong.transform, false);
			rules.cellArray[n - 1] = cell;
		}
		ui.rulesScreen = r;

		var start = Make.Add<Level1StartPopup>("Level1StartPopup", u, false);
		Make.Button("ContinueButton", start.transform).onClick.AddListener(start.callback_continue);
		ui.popup_level1Start = start.transform;

		GameObject wrongMark, panel;
		var look = Make.Add<LookLeftRightPopup>("LookLeftRightPopup", u, false);
		look.effectAnim = Panel(look, look.callback_continue, out wrongMark, out panel);
		look.wrong = wrongMark; look.overlay = look.effectAnim.gameObject; look.popup = panel;
		ui.popup_lookLeftRight = look.transform;

		var foot = Make.Add<WalkOnFootpathPopup>("WalkOnFootpathPopup", u, false);
		foot.effectAnim = Panel(foot, foot.callback_continue, out wrongMark, out panel);
		foot.wrong = wrongMark; foot.overlay = foot.effectAnim.gameObject; foot.popup = panel;
		ui.popup_walkOnFoothpath = foot.transform;

		var know = Make.Add<KnowYourSignalPopup>("KnowYourSignalPopup", u, false);
		know.effectAnim = Panel(know, know.callback_continue, out wrongMark, out panel);
		know.wrong = wrongMark; know.overlay = know.effectAnim.gameObject; know.popup = panel;
		ui.popup_knowYourSignal = know.transform;

		var ahead = Make.Add<SignalAheadPopup>("SignalAheadPopup", u, false);
		ahead.effectAnim = Panel(ahead, ahead.callback_continue, out wrongMark, out panel);
		ahead.wrong = wrongMark; ahead.overlay = ahead.effectAnim.gameObject; ahead.popup = panel;
		ui.popup_signalAhead = ahead.gameObject;

		var zebra = Make.Add<crossOnZebraCrossingPopup>("crossOnZebraCrossingPopup", u, false);
		Make.Button("ContinueButton", zebra.transform).onClick.AddListener(zebra.callback_continue);
		ui.popup_crossOnZebraCrossing = zebra.transform;

		var boy = Make.Add<SimpleIsoObjectController>("SimpleIsoObjectController");
		boy.gameObject.tag = "Player";
		Box(boy.gameObject, Vector3.zero, Vector3.one, false);
		boy.gameObject.AddComponent<SpriteRenderer>();
		boy.gameObject.AddComponent<Animator>();
		boy.Speed = 5;
		boy.playerButtonControllers = ui.HUD.GetComponent<HUD>().controllerPad.GetComponentsInChildren<PlayerButtonController>();

		Zone("RuleController_Points", Rules.None, new Vector3(5, 0, 0), new Vector3(1, 1, 3)).isGainingPoints = true;
		Zone("RuleController_Footpath", Rules.WalkOnFootpath, new Vector3(6.5f, 0, 2), new Vector3(13, 1, 1));
		Zone("RuleController_LookLeftRight", Rules.LookLeftRight, new Vector3(15, 0, 0), new Vector3(2, 1, 2), Direction.Left).NotAllowed = Direction.Right;
		Zone("RuleController_SignalAhead", Rules.KnowYourSignal, new Vector3(20, 0, 10), new Vector3(1, 1, 3), Direction.Forward, 99);
		var signal = Make.Add<SignalController>("SignalController");
		signal.delayInTime = 3;
		signal.greenSignal = Make.Obj("GreenSignal", signal.transform);
		Box(signal.gameObject, new Vector3(25, 0, 4.5f), new Vector3(2, 1, 3), true);
		Zone("RuleController_Signal", Rules.KnowYourSignal, new Vector3(25, 0, 10), new Vector3(2, 1, 2), Direction.Right).Signal = signal;
		Zone("RuleController_ZebraAhead", Rules.ZebraCrossing, new Vector3(25, 0, 0), new Vector3(2, 1, 2), Direction.Forward);
		Zone("RuleController_ZebraId2", Rules.ZebraCrossing, new Vector3(31, 0, 2), new Vector3(4, 1, 1), Direction.Forward, 2);
		Zone("RuleController_Zebra", Rules.ZebraCrossing, new Vector3(35, 0, 0), new Vector3(2, 1, 2), Direction.Left);
		Zone("RuleController_ZebraId1", Rules.ZebraCrossing, new Vector3(39, 0, 2), new Vector3(4, 1, 1), Direction.Back, 1);
		Zone("RuleController_Finish", Rules.LevelComplete, new Vector3(35, 0, 10), new Vector3(2, 1, 2));
	}

	// A road-side car prefab for CarHandler: a trigger box that hits the boy it drives at.
	static RoadSideCar Car(string name)
	{
		var go = Host.Prefab(name);
		go.AddComponent<SpriteRenderer>();
		Box(go, Vector3.zero, new Vector3(6, 1, 3), true);
		return go.AddComponent<RoadSideCar>();
	}

	internal static RuleController Zone(string name, Rules rule, Vector3 at, Vector3 size, Direction next = Direction.None, int id = 0)
	{
		var zone = Make.Add<RuleController>(name);
		zone.Rule = rule;
		zone.NextDirection = next;
		zone.Id = id;
		Box(zone.gameObject, at, size, true);
		return zone;
	}

	internal static void Box(GameObject go, Vector3 at, Vector3 size, bool trigger)
	{
		go.AddComponent<IsoTransform>().Position = at;
		var box = go.AddComponent<IsoBoxCollider>();
		box.Size = size;
		box.isTrigger = trigger;
	}

	// The staged rule popup's parts: Wrong, Overlay (its effect Animator), Popup with a ContinueButton.
	internal static Animator Panel(Component popup, UnityEngine.Events.UnityAction onContinue, out GameObject wrong, out GameObject panel)
	{
		var t = popup.transform;
		wrong = Make.Obj("Wrong", t, false);
		var effect = Make.Add<Animator>("Overlay", t, false);
		panel = Make.Obj("Popup", t, false);
		Make.Button("ContinueButton", panel.transform).onClick.AddListener(onContinue);
		return effect;
	}
}
