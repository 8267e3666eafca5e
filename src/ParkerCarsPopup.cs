/*
 * The continue handler notifies BallBoyLevelConroller about the parked-car rule, if it exists,
 * applies level 1's penalty if that controller exists, and hides the popup.
 */
using UnityEngine;

public class ParkerCarsPopup : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
    public void callback_continue()
    {
        if(BallBoyLevelConroller.Instance!=null)
        {
            BallBoyLevelConroller.Instance.OnDontCrossInParkedCarContinue();
        }

        if(Level1Controller.Instance!=null)
        {
            Level1Controller.Instance.ApplyPenalty();
        }

        gameObject.SetActive(false);
    }

  
}
