/*
 * Two-choice popup: each button reports the chosen play area, near the road or in the park, to
 * BallBoyLevelConroller when it exists, then hides the popup.
 */
using UnityEngine;

public class ChooseAreaToPlayPopup : MonoBehaviour {



	// Use this for initialization
	void Start ()
	{
	
	}
    public void callback_closeToRoad()
    {
        if (BallBoyLevelConroller.Instance != null)
        {
            BallBoyLevelConroller.Instance.OnRoadPlayChosen();
        }
        this.gameObject.SetActive(false);
    }
    public void callback_park()
    {
        if (BallBoyLevelConroller.Instance != null)
        {
            BallBoyLevelConroller.Instance.OnParkPlayChosen();
        }
        this.gameObject.SetActive(false);
    }
}
