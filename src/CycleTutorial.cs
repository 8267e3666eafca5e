/*
 * On start, enables every on-screen key in appKeys and hides the keyboard key.
 */
using UnityEngine;

public class CycleTutorial : MonoBehaviour {

    public GameObject[] appKeys;
    public GameObject keyboardKey;

	// Use this for initialization
	void Start () {
	    foreach (var item in appKeys)
	    {
	        item.SetActive(true);
	    }
        keyboardKey.SetActive(false);
	}
}
