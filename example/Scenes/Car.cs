/*
 * Builds the father's-car scene on top of ClassicScene.UI. It adds three popups wired to their
 * callbacks and stored on the UIHandler, the player car, the boy parented to it, and a
 * Level2Controller holding both. Both Animators start disabled.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.UltimateIsometricToolkit.Scripts.Core;

// Scene 3: the ride with father. The father's car waits at (59.5, 0, 0) and drives +z; the boy stands at
// (55.5, 0, 0), a child of the car, so once seated he rides along.
static class CarScene
{
	public static void Build()
	{
		// UI() runs first because the popups below are parented under the UIHandler transform it
		// returns.
		var ui = ClassicScene.UI();
		var u = ui.transform;

		var help = Make.Add<HelpFatherFollowRulePopup>("HelpFatherFollowRulePopup", u, false);
		Make.Button("ContinueButton", help.transform).onClick.AddListener(help.callback_continue);
		ui.popup_helpFatherToFollowRule = help.transform;

		var belt = Make.Add<WearSeatBeltPopup>("WearSeatBeltPopup", u, false);
		belt.seatBeltImage = Make.Add<Image>("SeatBelt", belt.transform);
		belt.seatBeltImage_locked = Make.Art<Sprite>("seatBelt_locked");
		Make.Button("BoardButton", belt.transform).onClick.AddListener(belt.callback_boardBtn);
		Make.Button("ContinueButton", belt.transform).onClick.AddListener(belt.callback_continue);
		ui.popup_wearSeatBelt = belt.transform;

		var school = Make.Add<SchoolAheadPopup>("SchoolAheadPopup", u, false);
		Make.Button("SlowButton", school.transform).onClick.AddListener(school.callback_slow);
		Make.Button("SkipButton", school.transform).onClick.AddListener(school.callback_skip);
		ui.popup_schoolAhead = school.transform;

		var car = Make.Add<PlayerCarController>("PlayerCarController");
		car.gameObject.AddComponent<IsoTransform>().Position = new Vector3(59.5f, 0, 0);
		car.gameObject.AddComponent<Animator>().enabled = false;

		// The car's transform is passed as parent, and that parenting is what carries the boy with
		// the car.
		var boy = Make.Add<BoyMovementController>("BoyMovementController", car.transform);
		boy.gameObject.AddComponent<IsoTransform>().Position = new Vector3(55.5f, 0, 0);
		boy.gameObject.AddComponent<SpriteRenderer>();
		boy.gameObject.AddComponent<Animator>().enabled = false;
		boy.SeatingInCar = Make.Art<Sprite>("seatingInCar");

		// The level controller is created last, once the boy and car it references exist.
		var level = Make.Add<Level2Controller>("Level2Controller");
		level.Boy = boy;
		level.Car = car;
	}
}
