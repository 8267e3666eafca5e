/*
 * Continue handler for the zebra-crossing popup: it clears the iso controller's
 * isZebraCrossingShown flag, applies the level 1 penalty when that level runs, and hides the
 * popup.
 */
using UnityEngine;

public class crossOnZebraCrossingPopup : MonoBehaviour
{
   
	void Start ()
    {
	
	}

    public void callback_continue()
    {
        AudioHandler.Instance.playButtonSound ();
        if(UltimateIsometricToolkit.controller.SimpleIsoObjectController.Instance != null)
            UltimateIsometricToolkit.controller.SimpleIsoObjectController.Instance.isZebraCrossingShown = false;
        if (Level1Controller.Instance != null) {
            Level1Controller.Instance.ApplyPenalty();
        }
        gameObject.SetActive(false);
    }
}
