/*
 * Routes screens for the top-down driving level. It holds references to each popup and HUD piece
 * and exposes itself through Instance, so other scripts call its Show methods or OnRuleBreak. At
 * Start it either starts the level at once, when the level controller's Testing flag is set, or
 * opens the tutorial. OnRuleBreak turns a broken rule into a 50-point penalty, stops and resets
 * the car, and opens the shared rule popup with that rule's content. Several Show methods stop the
 * car before they activate their screen.
 */
using UnityEngine;

public class TopDownUIController : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake so that calls made from other scripts' Start can find it.
    /// </summary>
    public static TopDownUIController Instance;

    public TopDownCarTutorialScreen TutorialScreen;

    public WearSeatBeltPopup SeatBeltScreen;
    /// <summary>
    /// The CorrectCount, WrongCount and Score of these three screens feed the final summary table.
    /// </summary>
    public MCQPopup McqScreen1, McqScreen2, McqScreen3;
    /// <summary>
    /// One popup serves every rule break; ShowPopupForRule chooses what it shows.
    /// </summary>
    public TopDownRuleBreakPopup Rulepopup;
    public PhoneRingingPopup PhoneRingScreen;
    public FoggyRoadPopup FoggyRoadScreen;
    public LoudMusicPopup LoudMusicScreen;
    public TopDownNightTimeController NightTimeScreen;
    public HeadLightPopup HeadLightScreen;
    public TopDownLevelComplete LevelCompleteScreen;

    public InfoPopup InfoScreen;
    public SpedoMeterController SpeedoMeter;
    public TopDownPauseController PauseScreen;

    public TopDownSummeryPopup SummeryScreen;

    #region FunctionDefination
    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // Testing skips the tutorial and starts the level straight away.
        if (TopDownCarLevelController.Instance.Testing)
        {
            TopDownCarLevelController.Instance.StartLevel();
        }
        else
        {
            ShowRuleTutorialScreen();
        }
    }

    /// <summary>
    /// Each penalised case calls Decrease(50), which lowers the running Score and raises its
    /// events. It then calls UpdateLevelScores(0, -50), which lowers the level's obstacle score and
    /// records a wrong hurdle for the current level. Last come StopCar, ResetCar and the matching
    /// popup. For example, a player on 200 who runs a red light in level 1 drops to 150,
    /// WrongHurdleCount1 goes up by one and HurdleScore1 drops by 50.
    /// </summary>
    public void OnRuleBreak(Rules Rule)
    {

        // There is no default case, so a rule value without a case here has no effect.
        switch (Rule)
        {
            case Rules.SchoolAhead:
                TopDownScoreManager.Instance.Decrease(50);
                TopDownScoreManager.Instance.UpdateLevelScores(0, -50);
                TopDownCarLevelController.Instance.StopCar();
                TopDownCarLevelController.Instance.ResetCar(false);
                ShowSlowDownOnSchool();
                break;
            // These three rules, and Highway below, all show the lane-switch popup content keyed
            // by BreakDownCarOnLeft.
            case Rules.BreakDownCarOnLeft:
            case Rules.OvertakeSlowObject:
            case Rules.OppMovingCar:
                TopDownScoreManager.Instance.Decrease(50);
                TopDownScoreManager.Instance.UpdateLevelScores(0, -50);
                TopDownCarLevelController.Instance.StopCar();
                TopDownCarLevelController.Instance.ResetCar(false);
                ShowLaneSwitchPopup();
                break;
            case Rules.WorkAhead:
                TopDownScoreManager.Instance.Decrease(50);
                TopDownScoreManager.Instance.UpdateLevelScores(0, -50);
                TopDownCarLevelController.Instance.StopCar();
                TopDownCarLevelController.Instance.ResetCar(false);
                ShowWorkPopup();
                break;
            case Rules.Ambulance:
                TopDownScoreManager.Instance.Decrease(50);
                TopDownScoreManager.Instance.UpdateLevelScores(0, -50);
                TopDownCarLevelController.Instance.StopCar();
                TopDownCarLevelController.Instance.ResetCar(false);
                ShowGiveWayAmbulance();
                break;
            case Rules.ZebraCrossing:
                TopDownScoreManager.Instance.Decrease(50);
                TopDownScoreManager.Instance.UpdateLevelScores(0, -50);
                TopDownCarLevelController.Instance.StopCar();
                TopDownCarLevelController.Instance.ResetCar(false);
                ShowSlowDownOnZebraCrossing();
                break;
            case Rules.KnowYourSignal:
                TopDownScoreManager.Instance.Decrease(50);
                TopDownScoreManager.Instance.UpdateLevelScores(0, -50);
                TopDownCarLevelController.Instance.StopCar();
                TopDownCarLevelController.Instance.ResetCar(false);
                ShowStopAtRedlight();
                break;
            case Rules.SlowDownOnSoiledPatch:
                TopDownScoreManager.Instance.Decrease(50);
                TopDownScoreManager.Instance.UpdateLevelScores(0, -50);
                TopDownCarLevelController.Instance.StopCar();
                TopDownCarLevelController.Instance.ResetCar(false);
                ShowSlowDownOnSoiledpatch();
                break;
            case Rules.TalkingOnPhone:
                TopDownScoreManager.Instance.Decrease(50);
                TopDownScoreManager.Instance.UpdateLevelScores(0, -50);
                TopDownCarLevelController.Instance.StopCar();
                TopDownCarLevelController.Instance.ResetCar(false);
                ShowDontPickUpCallPopup();
                break;
            case Rules.FoggyRoad:
                TopDownScoreManager.Instance.Decrease(50);
                TopDownScoreManager.Instance.UpdateLevelScores(0, -50);
                TopDownCarLevelController.Instance.StopCar();
                TopDownCarLevelController.Instance.ResetCar(false);
                ShowFoggyRoadPopup();
                break;
            case Rules.LoudMusic:
                TopDownScoreManager.Instance.Decrease(50);
                TopDownScoreManager.Instance.UpdateLevelScores(0, -50);
                TopDownCarLevelController.Instance.StopCar();
                TopDownCarLevelController.Instance.ResetCar(false);
                ShowLoudMusicPopup();
                break;
            case Rules.Highway:
                TopDownScoreManager.Instance.Decrease(50);
                TopDownScoreManager.Instance.UpdateLevelScores(0, -50);
                TopDownCarLevelController.Instance.StopCar();
                TopDownCarLevelController.Instance.ResetCar(false);
                ShowLaneSwitchPopup();
                break;
            case Rules.HighwayYellow:
                TopDownScoreManager.Instance.Decrease(50);
                TopDownScoreManager.Instance.UpdateLevelScores(0, -50);
                TopDownCarLevelController.Instance.StopCar();
                TopDownCarLevelController.Instance.ResetCar(false);
                ShowYellowLinePopup();
                break;
            // No penalty here, and the car is neither stopped nor reset; both the rule popup and
            // the seat belt screen are opened.
            case Rules.WearSeatBelt:

                ShowWearSeatBelt();
                ShowSeatBeltpopup();
                break;
            // No penalty; ShowLevelComplete stops the car itself.
            case Rules.LevelComplete:
                ShowLevelComplete();
                break;
            case Rules.SpeedLimit:
                TopDownScoreManager.Instance.Decrease(50);
                TopDownScoreManager.Instance.UpdateLevelScores(0, -50);
                TopDownCarLevelController.Instance.StopCar();
                // Only the speed-limit case passes true to ResetCar; every other penalised case
                // passes false.
                TopDownCarLevelController.Instance.ResetCar(true);
                ShowSpeedLimitScreen();
                break;
            case Rules.OldBridgeAhead:
                TopDownScoreManager.Instance.Decrease(50);
                TopDownScoreManager.Instance.UpdateLevelScores(0, -50);
                TopDownCarLevelController.Instance.StopCar();
                TopDownCarLevelController.Instance.ResetCar(false);
                // The bridge case has its own lane-switch content, keyed by OldBridgeAhead rather
                // than BreakDownCarOnLeft.
                ShowLaneSwitchBridgePopup();
                break;
        }
    }
    void ShowWearSeatBelt()
    {
        Rulepopup.gameObject.SetActive(true);
        Rulepopup.ShowPopupForRule(Rules.WearSeatBelt);
    }
    void ShowSpeedLimitScreen()
    {
        Rulepopup.gameObject.SetActive(true);
        Rulepopup.ShowPopupForRule(Rules.SpeedLimit);
    }
    void ShowGiveWayAmbulance()
    {
        Rulepopup.gameObject.SetActive(true);
        Rulepopup.ShowPopupForRule(Rules.Ambulance);
    }
    void ShowSlowDownOnSchool()
    {
        Rulepopup.gameObject.SetActive(true);
        Rulepopup.ShowPopupForRule(Rules.SchoolAhead);
    }
    /// <summary>
    /// Used by four different rules, so all of them show the BreakDownCarOnLeft content.
    /// </summary>
    void ShowLaneSwitchPopup()
    {
        Rulepopup.gameObject.SetActive(true);
        Rulepopup.ShowPopupForRule(Rules.BreakDownCarOnLeft);
    }
    void ShowLaneSwitchBridgePopup()
    {
        Rulepopup.gameObject.SetActive(true);
        Rulepopup.ShowPopupForRule(Rules.OldBridgeAhead);
    }
    void ShowWorkPopup()
    {
        Rulepopup.gameObject.SetActive(true);
        Rulepopup.ShowPopupForRule(Rules.WorkAhead);
    }
    void ShowSlowDownOnZebraCrossing()
    {
        Rulepopup.gameObject.SetActive(true);
        Rulepopup.ShowPopupForRule(Rules.ZebraCrossing);
    }
    void ShowSlowDownOnSoiledpatch()
    {
        Rulepopup.gameObject.SetActive(true);
        Rulepopup.ShowPopupForRule(Rules.SlowDownOnSoiledPatch);
    }
    void ShowStopAtRedlight()
    {
        Rulepopup.gameObject.SetActive(true);
        Rulepopup.ShowPopupForRule(Rules.KnowYourSignal);
    }
    void ShowDontPickUpCallPopup()
    {
        Rulepopup.gameObject.SetActive(true);
        Rulepopup.ShowPopupForRule(Rules.TalkingOnPhone);
    }
    void ShowFoggyRoadPopup()
    {
        Rulepopup.gameObject.SetActive(true);
        Rulepopup.ShowPopupForRule(Rules.FoggyRoad);
    }
    void ShowLoudMusicPopup()
    {
        Rulepopup.gameObject.SetActive(true);
        Rulepopup.ShowPopupForRule(Rules.LoudMusic);
    }
    void ShowYellowLinePopup()
    {
        Rulepopup.gameObject.SetActive(true);
        Rulepopup.ShowPopupForRule(Rules.HighwayYellow);
    }
    void ShowRuleTutorialScreen()
    {
        // Only this tutorial path, taken at Start when Testing is off, skips StartLevel here.
        TutorialScreen.gameObject.SetActive(true);
    }
    public void ShowSeatBeltpopup()
    {
        SeatBeltScreen.gameObject.SetActive(true);
    }
    /// <summary>
    /// Unlike screens 2 and 3, this one leaves the car running.
    /// </summary>
    public void ShowQuestionScreen1()
    {
        McqScreen1.gameObject.SetActive(true);
    }
    public void ShowQuestionScreen2()
    {
        TopDownCarLevelController.Instance.StopCar();
        McqScreen2.gameObject.SetActive(true);
    }
    /// <summary>
    /// Activating first runs the popup's OnEnable, which plays the background track and sets
    /// spacing, before UpdateSummery fills in the values.
    /// </summary>
    public void ShowSummery (int arg)
	{
		TopDownCarLevelController.Instance.StopCar ();
		SummeryScreen.gameObject.SetActive (true);
		SummeryScreen.UpdateSummery (arg);
	}
    public void ShowQuestionScreen3()
    {
        TopDownCarLevelController.Instance.StopCar();
        McqScreen3.gameObject.SetActive(true);
    }

    public void ShowPhoneRingScreen()
    {
        TopDownCarLevelController.Instance.StopCar();
        PhoneRingScreen.gameObject.SetActive(true);
    }
    public void ShowFoggyRoadScreen()
    {
        TopDownCarLevelController.Instance.StopCar();
        FoggyRoadScreen.gameObject.SetActive(true);
    }
    public void ShowLevelComplete()
    {
        TopDownCarLevelController.Instance.StopCar();
        LevelCompleteScreen.gameObject.SetActive(true);
    }
    public void ShowLoudMusicScreen()
    {
        TopDownCarLevelController.Instance.StopCar();
        LoudMusicScreen.gameObject.SetActive(true);
    }

    public void UpdateSpeedoMeter(float speed)
    {

        // Passes the speed through unchanged; the speedometer maps it to a needle position.
        SpeedoMeter.UpdateNeedlePos(speed);
    }
    public void ShowSeatBeltOnSpeedo(bool isOn)
    {
        SpeedoMeter.UpdateSeatBeltStatus(isOn);
    }

    /// <summary>
    /// The pause, night-time and headlight screens are opened without stopping the car here.
    /// </summary>
    public void ShowPauseScreen()
    {
        PauseScreen.gameObject.SetActive(true);
    }
    public void ShowNightTimeScreen()
    {
        NightTimeScreen.gameObject.SetActive(true);
    }
    public void ShowHeadLightScreen()
    {
        HeadLightScreen.gameObject.SetActive(true);
    }
    #endregion
}
