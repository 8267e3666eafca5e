/*
 * Plays the walk-on-footpath feedback in steps: on enable only the wrong marker shows; after half
 * a second the overlay and effect animation start; a second later the popup appears. Continue
 * resets the player, applies the level 1 penalty when that level runs, and hides the popup.
 */
using UnityEngine;

public class WalkOnFootpathPopup : MonoBehaviour {


	public GameObject wrong, overlay, popup;
	public Animator effectAnim;

	void OnEnable()
	{
		wrong.SetActive (true);
		overlay.SetActive (false);
		popup.SetActive (false);

		// Invoke finds the method by its name string, so renaming playEffect or showPopup silently
		// breaks the chain.
		Invoke ("playEffect", 0.5f);
	}

    public void playEffect()
    {
		wrong.SetActive(false);
		overlay.SetActive (true);
		effectAnim.SetTrigger ("playEffect");
		Invoke ("showPopup", 1f);
    }

	public void showPopup()
	{
		popup.SetActive (true);
	}

	public void callback_continue()
	{
		AudioHandler.Instance.playButtonSound ();
		// Clears the flag that UIHandler.show_CrossMark set before this popup opened, so the
		// reset's step is taken.
		UIHandler.Instance.PopupShown = false;
		UltimateIsometricToolkit.controller.SimpleIsoObjectController.Instance.ResetPlayer ();

        if (Level1Controller.Instance != null) {
            Level1Controller.Instance.ApplyPenalty();
        }
        gameObject.SetActive(false);
    }


}
