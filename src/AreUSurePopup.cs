/*
 * A confirmation popup that reports whether it is showing, raises a yes or no event when either
 * handler runs, then deactivates its GameObject.
 */
using UnityEngine;
using System;


public class AreUSurePopup : MonoBehaviour
{
	public bool isPopupActive = false;

	public event Action callbackYesEvent;
	public event Action callbackNoEvent;

	void Start()
	{
	}


	void OnEnable()
	{
		isPopupActive = true;
	}

	void OnDisable()
	{
		isPopupActive = false;
	}


	public void callback_yes()
	{
		if (callbackYesEvent != null)
			callbackYesEvent();

		
		// Hiding runs after the subscribers, and the deactivation triggers OnDisable, which clears
		// isPopupActive.
		hide();
	}

	public void callback_no()
	{
		if (callbackNoEvent != null)
			callbackNoEvent();

		
		hide();
	}

	void hide()
	{
		gameObject.SetActive(false);
	}

}
