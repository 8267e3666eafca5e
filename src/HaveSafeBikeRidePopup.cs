/*
 * The continue handler tells Level3Controller to start, if it exists, then hides the popup.
 */
using UnityEngine;

public class HaveSafeBikeRidePopup : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

    public void callback_continue()
    {
        if(Level3Controller.Instance!=null)
        {
            Level3Controller.Instance.OnStartButtonClicked();
        }

        gameObject.SetActive(false);
    }
}
