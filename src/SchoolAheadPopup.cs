/*
 * Forwards the player's choice on the school-ahead popup, slow down or skip, to Level2Controller
 * and then hides the popup.
 */
using UnityEngine;

public class SchoolAheadPopup : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

	public void callback_slow(){
		Level2Controller.Instance.OnSlowDown ();
		
		this.gameObject.SetActive (false);
	}

	public void callback_skip(){
		Level2Controller.Instance.OnSkipSlowDown ();
		
		this.gameObject.SetActive (false);
	}


}
