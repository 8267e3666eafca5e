using UnityEngine;

// Scene 0: the shared UI with the three game buttons; the landing page hides the level's HUD and controller.
static class LandingPageScene
{
	public static void Build()
	{
		var ui = ClassicScene.UI();
		var page = Make.Add<LandingPage>("LandingPage");
		page.hideThisElements = new[] { ui.HUD.gameObject, ui.inGameController.gameObject };
		Make.Button("Game1Button", page.transform).onClick.AddListener(page.callback_btn1);
		Make.Button("Game2Button", page.transform).onClick.AddListener(page.callback_btn2);
		Make.Button("Game3Button", page.transform).onClick.AddListener(page.callback_btn3);
		ui.gamesLandingPage = page.gameObject;
	}
}
