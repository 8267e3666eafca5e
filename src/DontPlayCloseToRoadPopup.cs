/*
 * Failure popup for playing near the road. Enabling it shows the wrong mark, plays the effect
 * after 0.5 s and reveals the popup 1 s later.
 */
using UnityEngine;

public class DontPlayCloseToRoadPopup : MonoBehaviour {

    public GameObject		wrong;
	public GameObject		overlay;
	public GameObject		popup;
	public Animator			effectAnim;
	
	void OnEnable()
	{
	
		
		wrong.SetActive (true);
		overlay.SetActive (false);
		popup.SetActive (false);

		Invoke ("playEffect", 0.5f);
	}

	
	public void playEffect()
	{
		wrong.SetActive (false);
		overlay.SetActive (true);
		effectAnim.SetTrigger ("playEffect");
		
		Invoke ("showPopup", 1);
	}
	
	public void showPopup()
	{
		popup.SetActive (true);
	
	}
	
	public void callback_continue()
	{
        AudioHandler.Instance.playButtonSound();
		// Continue plays the button sound, then notifies whichever of BallBoyLevelConroller and
		// Level1Controller exist; the penalty comes from Level1Controller.
		if(BallBoyLevelConroller.Instance != null)
        {
            BallBoyLevelConroller.Instance.OnDontPlayCloseRoadContinue();
        }

        if (Level1Controller.Instance != null)
        {
            Level1Controller.Instance.ApplyPenalty();
        }

        this.gameObject.SetActive(false);
	}
}
