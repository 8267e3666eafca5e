using UnityEngine;
using UnityEngine.UI;

// Scene 5: the final car game. The car (PlayerCarController, tag Player) drives from z 0 along +z at 5 a second
// (2 braked) through a hint trigger (Id 1) and, 10 further, a check trigger (Id 2) per rule, in the controller's
// order: school z 20/30, signal z 60 (checked 3 s after its hint, no trigger), intersection 100/110, zebra
// 140/150, phone 180/190, music 220/230. The seat-belt rule is the reach-office popup's.
static class FinalCarScene
{
	public static void Build()
	{
		var ui = ClassicScene.UI();
		var u = ui.transform;
		var level = Make.Add<FinalCarLevelController>("FinalCarLevelController");
		level.Car = CycleCarScene.Car();

		ui.carGame_ruleScreen = ClassicScene.RulesScreen(u).transform;

		var office = Make.Add<ReachOffice5MinPopup>("ReachOffice5MinPopup", u, false);
		office.seatBeltImage = Make.Add<Image>("SeatBelt", office.transform);
		office.seatBeltImage_locked = Make.Art<Sprite>("seatBelt_locked");
		Make.Button("BoardButton", office.transform).onClick.AddListener(office.callback_boardBtn);
		Make.Button("OfficeContinueButton", office.transform).onClick.AddListener(office.callback_continue);
		ui.popup_carGame_reachOfficeIn5Min = office.transform;

		Make.Add<SignalEvent>("SignalEvent");

		Rule("School", 20, Rules.SchoolAhead, true);
		Rule("Signal", 60, Rules.KnowYourSignal, false);
		Rule("Intersection", 100, Rules.SlowDownOnIntersaction, true);
		Rule("Zebra", 140, Rules.SlowDownOnZebraCrossing, true);
		Rule("Phone", 180, Rules.TalkingOnPhone, true);
		Rule("Music", 220, Rules.LoudMusic, true);
	}

	static void Rule(string name, float z, Rules rule, bool check)
	{
		CycleCarScene.Trigger(name + "Hint", z, rule, 1);
		if (check)
			CycleCarScene.Trigger(name + "Check", z + 10, rule, 2);
	}
}
