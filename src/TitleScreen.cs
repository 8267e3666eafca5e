/*
 * Next plays a button sound, hides the title screen and asks UIHandler for the rules screen.
 */
using UnityEngine;

public class TitleScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	public void callback_next(){
		AudioHandler.Instance.playButtonSound ();
		
		this.gameObject.SetActive (false);
		UIHandler.Instance.gotoRulesScreen ();
	}
}
