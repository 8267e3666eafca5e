/*
 * Accept and decline handlers report the choice to whichever of Level3Controller and
 * TopDownCarLevelController exist. Level3Controller gets the choice as true or false, and
 * TopDownCarLevelController gets a separate call for each. The popup then hides.
 */
using UnityEngine;

public class PhoneRingingPopup : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
    public void callback_accept()
    {
        if(Level3Controller.Instance!=null)
        {
            Level3Controller.Instance.OnPhoneResponse(true);
        }

        if (TopDownCarLevelController.Instance != null)
        {
            TopDownCarLevelController.Instance.OnPhoneAccept();
        }

        gameObject.SetActive(false);
    }

    public void callback_decline()
    {      
        if(Level3Controller.Instance!=null)
        {
            Level3Controller.Instance.OnPhoneResponse(false);
        }

        if (TopDownCarLevelController.Instance != null)
        {
            TopDownCarLevelController.Instance.OnPhoneDecline();
        }

        gameObject.SetActive(false);
    }
}
