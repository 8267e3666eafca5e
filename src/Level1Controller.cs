/*
 * Runs the level flow across scenes. Start sets the timer and shows the splash screen and the
 * in-game controller. When the level is done, a continue popup appears for build indices below 3
 * and a final well-done for the rest. OnWellDoneContinue loads the next scene, going back to index
 * 1 after the last. The tutorial coroutines each show an overlay for 4 seconds before the next
 * step. ApplyPenalty and RewardBonus change the game-1 score by fixed amounts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Level1Controller : MonoBehaviour {

    public static Level1Controller Instance;
    public int gameTime = 180;

    int timePenalty = 10;
    public int BonusPoint = 100;

    Scene scene;
    void Awake()
    {
        // Kept across scene loads, so Instance still points here after OnWellDoneContinue loads
        // the next scene; one that comes back to this scene gives way to the scene's own.
        if (Instance != null)
            Destroy(Instance.gameObject);
        DontDestroyOnLoad(this);
        Instance = this;
    }
	// Use this for initialization
	void Start () {
        HUD.Instance.setTimer(gameTime);
        UIHandler.Instance.ShowSplashScreen();
        UIHandler.Instance.ShowIngameController();
    }

    public void OnLevelComplete()
    {
        scene = SceneManager.GetActiveScene();
        if (InGameController.Instance != null)
        {
            InGameController.Instance.DisableContoller();
        }

        // Scenes at build indices 1 and 2 offer to continue; index 3 and above end the game with
        // the final well-done.
        if (scene.buildIndex < 3)
        {


            UIHandler.Instance.showPopup_welldoneContinue();
        }
        else
        {
            AudioHandler.Instance.playWellDoneOnGameCompletion();
            UIHandler.Instance.showPopup_wellDone();
        }

        HUD.Instance.stopTimer();
    }

    public void OnWellDoneContinue()
    {
        scene = SceneManager.GetActiveScene();
        UIHandler.Instance.ShowLoader(true);
        // The scene at index 2 loads 3, and index 3 goes back to 1.
        int id = scene.buildIndex < 3 ? scene.buildIndex + 1 : 1;
        SceneManager.LoadScene(id);
    }

    public void OnSplashContinue()
    {
        UIHandler.Instance.gotoTitleScreen();
    }


    
    public void OnRuleComplete()
    {
        StartCoroutine(BoyWalkTutorialFlow());
    }

    public void ShowCycleTutorial()
    {
        StartCoroutine(CycleTutorialFlow());
    }

    IEnumerator BoyWalkTutorialFlow()
    {
        UIHandler.Instance.ShowBoyWalkTutorial(true);
        yield return new WaitForSeconds(4);
        UIHandler.Instance.ShowBoyWalkTutorial(false);
        // The start popup stays open until startLevel hides it, starts the gameTime countdown and
        // turns on the gamepad.
        UIHandler.Instance.showPopup_level1Start(true);

    }



    public void startLevel()
    {
        UIHandler.Instance.showPopup_level1Start(false);
        HUD.Instance.startTimer(gameTime);
        HUD.Instance.activateGamepad();
    }

    IEnumerator CycleTutorialFlow()
    {
        UIHandler.Instance.ShowCycleTutorial ( true);
        yield return new WaitForSeconds(4);
        UIHandler.Instance.ShowCycleTutorial(false);
        // The cycle tutorial starts a 120-second timer, not gameTime.
        HUD.Instance.startTimer(120);
    }

    public void ApplyPenalty()
    {
        // Takes off 10 points; RewardBonus adds BonusPoint, 100 by default.
        ScoreManager.Instance.reduceScore_game1(timePenalty);
    }

    public void RewardBonus()
    {
        ScoreManager.Instance.addScore_game1(BonusPoint);
    }
}
