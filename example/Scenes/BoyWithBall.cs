using UnityEngine;
using Assets.UltimateIsometricToolkit.Scripts.Core;

// Scene 2: the boy with the ball. He starts at (56, 0, 20) and walks forward (+z, 3 a second); to the road he
// walks +x to 63, where the car (x 63, parked at z 60) comes down at him; the park lies at x 49.5 and less.
// Parked cars line the road further up (x 60-62, z 26-34): only a boy sent to the road from up there
// (BallBoyLevelConroller.MoveBoyToRoad during his walk) passes between them.
static class BoyWithBallScene
{
	public static void Build()
	{
		var ui = ClassicScene.UI();
		var u = ui.transform;

		var choose = Make.Add<ChooseAreaToPlayPopup>("ChooseAreaToPlayPopup", u, false);
		Make.Button("RoadButton", choose.transform).onClick.AddListener(choose.callback_closeToRoad);
		Make.Button("ParkButton", choose.transform).onClick.AddListener(choose.callback_park);
		ui.popup_chooseAreaToPlay = choose.transform;

		var road = Make.Add<DontPlayCloseToRoadPopup>("DontPlayCloseToRoadPopup", u, false);
		ClassicScene.Parts(road.transform, road.callback_continue, out road.wrong, out road.overlay, out road.effectAnim, out road.popup);
		ui.popup_dontPlayCloseToRoad = road.transform;

		var parked = Make.Add<ParkerCarsPopup>("ParkerCarsPopup", u, false);
		Make.Button("ContinueButton", parked.transform).onClick.AddListener(parked.callback_continue);
		ui.popup_crossBetweenParkedCars = parked.transform;

		var boy = Make.Add<BallBoyController>("BallBoyController");
		boy.gameObject.tag = "Player";
		ClassicScene.Box(boy.gameObject, new Vector3(56, 0, 20), Vector3.one, false);
		boy.gameObject.AddComponent<SpriteRenderer>();
		boy.gameObject.AddComponent<Animator>();
		boy.speed = 3;

		var car = Make.Add<PlayerCarController>("PlayerCarController");
		ClassicScene.Box(car.gameObject, new Vector3(63, 0, 60), new Vector3(2, 1, 4), true);
		car.normalSpeed = 10;

		var level = Make.Add<BallBoyLevelConroller>("BallBoyLevelConroller");
		level.BallBoy = boy;
		level.Ball = Make.Add<IsoTransform>("Ball", boy.transform);
		level.Car = car;

		ClassicScene.Zone("RuleController_ParkedCars", Rules.DontCrossBetweenParkedCars, new Vector3(61, 0, 30), new Vector3(2, 1, 8));
	}
}
