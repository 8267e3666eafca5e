using UnityEngine;
using UltimateIsometricToolkit.controller;

// Scene 1: the walking game. The boy (SimpleIsoObjectController, Speed 5) starts at (0, 0, 0) on the south
// footpath (z 0) facing forward (+x); a solid wall (Test) stands just behind him at x -2. The road lies between
// z 1.5 and 8.5, the north footpath at z 10.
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

		ui.rulesScreen = ClassicScene.RulesScreen(u).transform;

		var start = Make.Add<Level1StartPopup>("Level1StartPopup", u, false);
		Make.Button("ContinueButton", start.transform).onClick.AddListener(start.callback_continue);
		ui.popup_level1Start = start.transform;

		var look = Make.Add<LookLeftRightPopup>("LookLeftRightPopup", u, false);
		ClassicScene.Parts(look.transform, look.callback_continue, out look.wrong, out look.overlay, out look.effectAnim, out look.popup);
		ui.popup_lookLeftRight = look.transform;

		var foot = Make.Add<WalkOnFootpathPopup>("WalkOnFootpathPopup", u, false);
		ClassicScene.Parts(foot.transform, foot.callback_continue, out foot.wrong, out foot.overlay, out foot.effectAnim, out foot.popup);
		ui.popup_walkOnFoothpath = foot.transform;

		var know = Make.Add<KnowYourSignalPopup>("KnowYourSignalPopup", u, false);
		ClassicScene.Parts(know.transform, know.callback_continue, out know.wrong, out know.overlay, out know.effectAnim, out know.popup);
		ui.popup_knowYourSignal = know.transform;

		var ahead = Make.Add<SignalAheadPopup>("SignalAheadPopup", u, false);
		ClassicScene.Parts(ahead.transform, ahead.callback_continue, out ahead.wrong, out ahead.overlay, out ahead.effectAnim, out ahead.popup);
		ui.popup_signalAhead = ahead.gameObject;

		var zebra = Make.Add<crossOnZebraCrossingPopup>("crossOnZebraCrossingPopup", u, false);
		Make.Button("ContinueButton", zebra.transform).onClick.AddListener(zebra.callback_continue);
		ui.popup_crossOnZebraCrossing = zebra.transform;

		var boy = Make.Add<SimpleIsoObjectController>("SimpleIsoObjectController");
		boy.gameObject.tag = "Player";
		ClassicScene.Box(boy.gameObject, Vector3.zero, Vector3.one, false);
		boy.gameObject.AddComponent<SpriteRenderer>();
		boy.gameObject.AddComponent<Animator>();
		boy.Speed = 5;
		boy.playerButtonControllers = ui.HUD.GetComponent<HUD>().controllerPad.GetComponentsInChildren<PlayerButtonController>();
		ClassicScene.Box(Make.Add<Test>("Test").gameObject, new Vector3(-2, 0, 0), new Vector3(1, 1, 3), false);

		ClassicScene.Zone("RuleController_Points", Rules.None, new Vector3(5, 0, 0), new Vector3(1, 1, 3)).isGainingPoints = true;
		ClassicScene.Zone("RuleController_Footpath", Rules.WalkOnFootpath, new Vector3(6.5f, 0, 2), new Vector3(13, 1, 1));
		ClassicScene.Zone("RuleController_LookLeftRight", Rules.LookLeftRight, new Vector3(15, 0, 0), new Vector3(2, 1, 2), Direction.Left).NotAllowed = Direction.Right;
		ClassicScene.Zone("RuleController_SignalAhead", Rules.KnowYourSignal, new Vector3(20, 0, 10), new Vector3(1, 1, 3), Direction.Forward, 99);
		var signal = Make.Add<SignalController>("SignalController");
		signal.delayInTime = 3;
		signal.greenSignal = Make.Obj("GreenSignal", signal.transform);
		ClassicScene.Box(signal.gameObject, new Vector3(25, 0, 4.5f), new Vector3(2, 1, 3), true);
		ClassicScene.Zone("RuleController_Signal", Rules.KnowYourSignal, new Vector3(25, 0, 10), new Vector3(2, 1, 2), Direction.Right).Signal = signal;
		ClassicScene.Zone("RuleController_ZebraAhead", Rules.ZebraCrossing, new Vector3(25, 0, 0), new Vector3(2, 1, 2), Direction.Forward);
		ClassicScene.Zone("RuleController_ZebraId2", Rules.ZebraCrossing, new Vector3(31, 0, 2), new Vector3(4, 1, 1), Direction.Forward, 2);
		ClassicScene.Zone("RuleController_Zebra", Rules.ZebraCrossing, new Vector3(35, 0, 0), new Vector3(2, 1, 2), Direction.Left);
		ClassicScene.Zone("RuleController_ZebraId1", Rules.ZebraCrossing, new Vector3(39, 0, 2), new Vector3(4, 1, 1), Direction.Back, 1);
		ClassicScene.Zone("RuleController_Finish", Rules.LevelComplete, new Vector3(35, 0, 10), new Vector3(2, 1, 2));
	}

	// A road-side car prefab for CarHandler: a trigger box that hits the boy it drives at.
	static RoadSideCar Car(string name)
	{
		var go = Host.Prefab(name);
		go.AddComponent<SpriteRenderer>();
		ClassicScene.Box(go, Vector3.zero, new Vector3(6, 1, 3), true);
		return go.AddComponent<RoadSideCar>();
	}
}
