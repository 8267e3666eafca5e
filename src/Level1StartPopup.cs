/*
 * The continue handler hides the popup first, then starts level 1 if its controller exists.
 */
using UnityEngine;

public class Level1StartPopup : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
    public void callback_continue()
    {
        gameObject.SetActive(false);
        if(Level1Controller.Instance!=null)
        {
            Level1Controller.Instance.startLevel();
        }
    }
}
