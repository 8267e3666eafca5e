/*
 * On start, shows every object in appKeys and hides keyboardKey.
 */
using UnityEngine;

public class KidTutorial : MonoBehaviour {

    public GameObject[] appKeys;
    public GameObject keyboardKey;

	// Use this for initialization
	void Start () {

        foreach(GameObject go in appKeys)
        {
            go.SetActive(true);
        }

        keyboardKey.SetActive(false);
	}
}
