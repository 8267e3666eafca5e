using UnityEngine;
using UnityEngine.UI;

// Scene 4: the cycle and car game. The cycle (PlayerCarController, tag Player) rides from z 0 along +z at 5 a
// second through the route's triggers: intersection notice (Id 1) z 40, intersection check z 50, points z 60,
// zebra notice (Id 1) z 70, zebra check z 80, cycle-lane notice z 90, finish z 110. Popups that no trigger
// shows come up by `call UIHandler showPopup_phoneCall` / `showPopup_LoudMusic` / `showPopup_CyclePuzzle` /
// `showPopup_level3Start` / `ShowPopup KeepLeft`. Puzzle: bubbles Piece1..Piece9 (found first by name) and their
// same-named targets at (100 n, 1200); `drag Piece3 300 1200` drops bubble 3 on its target.
static class CycleCarScene
{
	public static void Build()
	{
		var ui = ClassicScene.UI();
		var u = ui.transform;
		var level = Make.Add<Level3Controller>("Level3Controller");
		level.Car = Car();

		var quiz = Make.Add<CycleRuleScreen>("CycleRuleScreen", u, false);
		quiz.cellArray = ClassicScene.QuizCells(quiz.transform, quiz.callback_tick_right, quiz.callback_tick_wrong);
		quiz.clickEffect = Host.Prefab("ClickEffect");
		quiz.parent = quiz.gameObject;
		quiz.rulesToFollowText = Make.Text("RulesToFollowText", quiz.transform, "Rules to follow");
		quiz.tempBg = Make.Obj("TempBg", quiz.transform);
		quiz.text_yes = Make.Obj("TextYes", quiz.transform);
		quiz.text_no = Make.Obj("TextNo", quiz.transform);
		Make.Button("StartGameButton", quiz.transform).onClick.AddListener(quiz.callback_startGame);
		ui.cycleRulesScreen = quiz.transform;

		var ride = Make.Add<HaveSafeBikeRidePopup>("HaveSafeBikeRidePopup", u, false);
		Make.Button("ContinueButton", ride.transform).onClick.AddListener(ride.callback_continue);
		ui.popup_haveASafeBikeRide = ride.transform;
		var start = Make.Add<Level3StartPopup>("Level3StartPopup", u, false);
		Make.Button("ContinueButton", start.transform).onClick.AddListener(start.callback_continue);
		ui.popup_level3Start = start.transform;

		var slow = Make.Add<CycleSlowDownPopup>("CycleSlowDownPopup", u, false);
		ClassicScene.Parts(slow.transform, slow.callback_continue, out slow.wrong, out slow.overlay, out slow.effectAnim, out slow.popup);
		slow.message = Make.Text("Message", slow.popup.transform);
		ui.popup_slowDown = slow.transform;
		var left = Make.Add<CycleKeepLeftPopup>("CycleKeepLeftPopup", u, false);
		ClassicScene.Parts(left.transform, left.callback_continue, out left.wrong, out left.overlay, out left.effectAnim, out left.popup);
		ui.popup_keepLeft = left.transform;
		var lane = Make.Add<RideInCycleLanePopup>("RideInCycleLanePopup", u, false);
		ClassicScene.Parts(lane.transform, lane.callback_continue, out lane.wrong, out lane.overlay, out lane.effectAnim, out lane.popup);
		ui.popup_rideInCycleLane = lane.transform;
		var gap = Make.Add<CycleSafeDistancePopup>("CycleSafeDistancePopup", u, false);
		ClassicScene.Parts(gap.transform, gap.callback_continue, out gap.wrong, out gap.overlay, out gap.effectAnim, out gap.popup);
		ui.popup_maintainSafeDistance = gap.transform;

		var phone = Make.Add<PhoneRingingPopup>("PhoneRingingPopup", u, false);
		Make.Button("AcceptButton", phone.transform).onClick.AddListener(phone.callback_accept);
		Make.Button("DeclineButton", phone.transform).onClick.AddListener(phone.callback_decline);
		ui.popup_phoneCall = phone.transform;
		var music = Make.Add<LoudMusicPopup>("LoudMusicPopup", u, false);
		music.VolumeSlider = Make.Add<Slider>("VolumeSlider", music.transform);
		music.soundWaveAnimator_left = Make.Add<Animator>("SoundWaveLeft", music.transform);
		music.soundWaveAnimator_right = Make.Add<Animator>("SoundWaveRight", music.transform);
		ui.popup_loudMusic = music.transform;
		var police = Make.Add<CaughtByPolicePopup>("CaughtByPolicePopup", u, false);
		police.Title = Make.Text("Title", police.transform);
		Make.Button("ContinueButton", police.transform).onClick.AddListener(police.callback_continue);
		ui.popup_caughtByPolice = police.transform;

		var puzzle = Make.Add<CyclePuzzle>("CyclePuzzle", u, false);
		puzzle.pickableArray = new RectTransform[9];
		string[] words = { "Wear", "a", "helmet", "keep", "left", "ride", "in", "your", "lane" };
		for (int i = 0; i < 9; i++)
		{
			var bubble = Make.Obj("Piece" + (i + 1), puzzle.transform);
			bubble.transform.position = new Vector3(100 * (i + 1), 300, 0);
			bubble.AddComponent<UIBubble>();
			bubble.AddComponent<UIDragger>();
			Box(bubble);
			puzzle.pickableArray[i] = (RectTransform)bubble.transform;
		}
		for (int i = 0; i < 9; i++)
		{
			var target = Make.Text("Piece" + (i + 1), puzzle.transform, words[i]);
			target.enabled = false;
			target.transform.position = new Vector3(100 * (i + 1), 1200, 0);
			Box(target.gameObject);
		}
		ui.popup_cyclePuzzle = puzzle.transform;

		Trigger("IntersectionNotice", 40, Rules.SlowDownOnIntersaction, 1);
		Trigger("IntersectionCheck", 50, Rules.SlowDownOnIntersaction, 2);
		Trigger("Points", 60, Rules.None, 0).isGainingPoints = true;
		Trigger("ZebraNotice", 70, Rules.SlowDownOnZebraCrossing, 1);
		Trigger("ZebraCheck", 80, Rules.SlowDownOnZebraCrossing, 2);
		Trigger("CycleLaneNotice", 90, Rules.RideInCycleLane, 1);
		Trigger("Finish", 110, Rules.LevelComplete, 0);
	}

	// The player's cycle or car at z 0: iso transform and box, a stopped Animator, tag Player.
	internal static PlayerCarController Car()
	{
		var car = Make.Obj("PlayerCarController");
		car.tag = "Player";
		ClassicScene.Box(car, Vector3.zero, Vector3.one, false);
		car.AddComponent<Animator>().enabled = false;
		return car.AddComponent<PlayerCarController>();
	}

	// A route trigger at z: a 4 x 4 x 1 iso trigger box the car rides through.
	internal static RuleController Trigger(string name, float z, Rules rule, int id)
	{
		return ClassicScene.Zone(name, rule, new Vector3(0, 0, z), new Vector3(4, 4, 1), Direction.None, id);
	}

	static void Box(GameObject go)
	{
		var box = go.AddComponent<BoxCollider2D>();
		box.isTrigger = true;
		box.size = new Vector2(60, 60);
	}
}
