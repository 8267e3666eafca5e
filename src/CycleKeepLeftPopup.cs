/*
 * Keep-left failure popup. Enabling it shows the wrong mark, plays the overlay effect after 0.5 s
 * and reveals the popup 1 s later; continue notifies Level3Controller, applies a penalty and hides
 * it.
 */
using UnityEngine;

public class CycleKeepLeftPopup : MonoBehaviour {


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
       
        Level3Controller.Instance.OnKeepLeftContinue();
        Level3Controller.Instance.ApplyPenalty();

        
        this.gameObject.SetActive(false);
    }
}
