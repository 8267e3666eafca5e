/*
 * Shows a signal-ahead warning: each enable hides the wrong marker, overlay and popup, brings the
 * overlay and popup back up through zero-delay Invokes, and closes the popup after 5 s. Continue
 * resets the player when SimpleIsoObjectController exists and clears UIHandler.PopupShown.
 */
using UnityEngine;
using UltimateIsometricToolkit.controller;

public class SignalAheadPopup : MonoBehaviour {

	public GameObject wrong;
	public GameObject overlay;
	public GameObject popup;

	public Animator effectAnim;

	// Use this for initialization
	void OnEnable () {
		wrong.SetActive (false);
		overlay.SetActive (false);
		popup.SetActive (false);

		Invoke("playEffect",0.0f);
		Invoke("destroy", 5.0f);
	}

	void destroy(){
		this.gameObject.SetActive (false);
	}
	
	public void playEffect(){
		wrong.SetActive (false);
		overlay.SetActive (true);
		Invoke("showPopup", 0.0f);
	}

	public void showPopup(){
		popup.SetActive (true);
	}

	public void callback_continue(){
		AudioHandler.Instance.playButtonSound ();
		
		if(SimpleIsoObjectController.Instance != null)
			SimpleIsoObjectController.Instance.ResetPlayer ();
		UIHandler.Instance.PopupShown = false;
		
		this.gameObject.SetActive (false);
	}
	
}
