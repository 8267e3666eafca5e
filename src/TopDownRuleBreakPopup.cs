/*
 * Shows the message for a broken rule and, when OK is pressed, hides itself and resumes driving.
 * ShowPopupForRule must run before OK is pressed, because it records the rule that the OK handler
 * checks.
 */
using UnityEngine;
using UnityEngine.UI;

public class TopDownRuleBreakPopup : MonoBehaviour
{
    public Text RuleBreakText;
    Rules currentRule;
    public Button OkButton;

    /// <summary>
    /// The text is kept between calls, so a rule with no case below, such as Highway, shows the
    /// previous message, or the initial empty text on first use.
    /// </summary>
    string ruleText = string.Empty;

    void Awake()
    {
        OkButton.onClick.AddListener(OnOkButtonClicked);
    }

    public void ShowPopupForRule(Rules rule)
    {
        currentRule = rule;

        // Each listed rule sets one fixed sentence. Work-zone speeding is reported as SpeedLimit
        // by TopDownRuleController, so it gets the speed-limit text.
        switch (rule)
        {
            case Rules.SchoolAhead:
                ruleText = "Slow down near school";
                break;
            case Rules.BreakDownCarOnLeft:
                ruleText = "Slow down and change the lane carefully.";
                break;
            case Rules.OldBridgeAhead:
                ruleText = "Check for vehicles behind and ahead of you while driving.";
                break;
            case Rules.Ambulance:
                ruleText = "Always give way to Ambulance and other emergency vehicles.";
                break;
            case Rules.ZebraCrossing:
                ruleText = "Slow down near Zebra Crossing.";
                break;
            case Rules.KnowYourSignal:
                ruleText = "Stop at red light.";
                break;
            case Rules.SlowDownOnSoiledPatch:
                ruleText = "Slow down on soiled patch.";
                break;
            case Rules.TalkingOnPhone:
                ruleText = "Don't take calls while driving.";
                break;
            case Rules.FoggyRoad:
                ruleText = "Show your presence on foggy climate.";
                break;
            case Rules.LoudMusic:
                ruleText = "Don't play loud music while driving.";
                break;
            case Rules.WearSeatBelt:
                ruleText = "Always wear seatbelts while driving.";
                break;
            case Rules.WorkAhead:
                ruleText = "Work in progress! Please proceed with caution.";
                break;
            case Rules.SpeedLimit:
                ruleText = "Slow down to speed limit.";
                break;
            case Rules.HighwayYellow:
                ruleText = "Dont cross yellow line.";
                break;
            default:
                break;
        }

        RuleBreakText.text = ruleText;
    }

    void OnOkButtonClicked()
    {
        this.gameObject.SetActive(false);
        // The car is restarted through the level controller, and only an ambulance break also
        // makes the level controller reset the ambulance.
        TopDownCarLevelController.Instance.StartCar();
        if (currentRule == Rules.Ambulance)
        {
            TopDownCarLevelController.Instance.ResetAmbulance();
        }
        AudioHandler.Instance.playButtonSound();
    }
}
