/*
 * Shows the message for a rule the player was caught breaking and, on continue, hands that rule
 * back to Level3Controller before hiding itself. SetTitle must run first, because it stores the
 * rule that callback_continue forwards.
 */
using UnityEngine;
using UnityEngine.UI;

public class CaughtByPolicePopup : MonoBehaviour {

    private Rules currentRule;
    public Text Title;

    // Use this for initialization
    void Start ()
    {
	
	}

    public void SetTitle(Rules rule)
    {
        currentRule = rule;

        // Only TalkingOnPhone and LoudMusic change Title; any other rule leaves the previous text
        // in place.
        switch (rule)
        {
            case Rules.None: break;
            case Rules.LookLeftRight: break;
            case Rules.ZebraCrossing: break;
            case Rules.WalkOnFootpath: break;
            case Rules.DontRunOnRoad: break;
            case Rules.DontCrossAtBends: break;
            case Rules.LightColorClothsAtNight: break;
            case Rules.DontRushOnStret: break;
            case Rules.KnowYourSignal: break;
            case Rules.LevelComplete: break;
            case Rules.RideInCycleLane: break;
            case Rules.KeepLeft: break;
            case Rules.MainTainSafeDistance: break;
            case Rules.SlowDownOnIntersaction: break;
            case Rules.TalkingOnPhone:Title.text = "Do Not\nuse cell phones\nwhile driving."; break;
            case Rules.LoudMusic:Title.text = "Do Not\nplay loud music\nwhile driving.\nIt distracts the\ndriver."; break;
            default: break;
        }
    }

    public void callback_continue()
    {

        if (Level3Controller.Instance != null)
        {
            Level3Controller.Instance.OnCaughtByPoliceContinue(currentRule);
        }

        // The popup hides even when no Level3Controller exists.
        this.gameObject.SetActive(false);
	}
}
