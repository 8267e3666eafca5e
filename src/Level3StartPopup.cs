using UnityEngine;

public class Level3StartPopup : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

    public void callback_continue()
    {
        // Only closes itself and does not start anything in level 3.
        gameObject.SetActive(false);
    }
	
}
