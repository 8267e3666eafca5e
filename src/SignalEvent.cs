/*
 * signalCompleteEvent raises signalComplete for any subscribers, then asks
 * FinalCarLevelController, if present, to check the current rule. Instance is set in Awake so
 * other components can reach it from their Start.
 */
using UnityEngine;

public class SignalEvent : MonoBehaviour {
    
	public static SignalEvent Instance;

	public event System.Action signalComplete;

	void Awake(){
		Instance = this;
	}

	// Use this for initialization
	void Start () {
	}

	public void signalCompleteEvent(){
		// The null check avoids a NullReferenceException when nothing has subscribed.
		if(signalComplete != null)
			signalComplete ();

		if(FinalCarLevelController.Instance != null)
			FinalCarLevelController.Instance.CheckCurrentRule ();
	}
}
