/*
 * Play hides the splash and passes the continue on to every level controller whose instance
 * exists. Options loads the LandingPage scene by name, so that scene must be in the build's scene
 * list.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	public void callback_play(){
		AudioHandler.Instance.playButtonSound ();
		this.gameObject.SetActive (false);
		if (Level1Controller.Instance != null)
			Level1Controller.Instance.OnSplashContinue ();

		if (FinalCarLevelController.Instance != null)
			FinalCarLevelController.Instance.OnSplashContinue();
		if(Level3Controller.Instance != null)
			Level3Controller.Instance.OnSplashContinue ();
	}

	public void callback_options(){
        SceneManager.LoadScene("LandingPage");
		
	}
}
