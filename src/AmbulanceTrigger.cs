/*
 * Shows the info screen's act-now message when the player enters this trigger faster than 45.
 */
using UnityEngine;
using DG.Tweening;

public class AmbulanceTrigger : MonoBehaviour
{
	void OnTriggerEnter2D(Collider2D c)
	{
		if (c.tag == "Player" && TopDownUIController.Instance.SpeedoMeter.CurrentSpeed > 45)
			ShowActNow();
	}

	void ShowActNow()
	{
		TopDownUIController.Instance.InfoScreen.ShowActNow ();
	}
}
