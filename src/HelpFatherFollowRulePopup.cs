/*
 * The continue handler starts whichever of Level2Controller and Level3Controller exist (both, if
 * both do), then hides the popup.
 */
using UnityEngine;

public class HelpFatherFollowRulePopup : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

    public void callback_continue()
    {
        if(Level2Controller.Instance!=null)
        {
            Level2Controller.Instance.OnStartClicked();
        }
        if(Level3Controller.Instance!=null)
        {
            Level3Controller.Instance.OnStartButtonClicked();
        }
        gameObject.SetActive(false);
    }
}
