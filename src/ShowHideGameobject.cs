/*
 * Half a second after Start, switches this object off and straight back on, which re-runs
 * OnDisable and OnEnable on its components.
 */
using UnityEngine;

public class ShowHideGameobject : MonoBehaviour {
	
	void Start () {
		Invoke ("setActiveFalse", 0.5f);
	}

	void setActiveFalse(){
		this.gameObject.SetActive (false);
		this.gameObject.SetActive (true);
	}

	void setActiveTrue(){
		this.gameObject.SetActive (true);
	}
}
