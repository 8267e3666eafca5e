/*
 * Runs a crossing light that stays red until told to count down, then turns green after
 * delayInTime seconds and raises OnSignalGreen. A Player-tagged collider entering while the light
 * is red cancels the countdown and spawns a car under the KnowYourSignal rule. Leaving turns green
 * back off and, in a scene with a Level1Controller, grants a bonus on every exit.
 */
using System.Collections;
using UltimateIsometricToolkit.controller;
using UnityEngine;
public class SignalController : MonoBehaviour
{
	public float delayInTime = 5f;
	public GameObject greenSignal;
	public bool IsGreenSignal { get { return greenSignal.activeSelf; } }

	public event System.Action OnSignalGreen;

	private void Awake()
	{
		greenSignal.SetActive(false);
	}

	public void ShowGreenSignalAfterDelay()
	{
		greenSignal.SetActive(false);
		// Each call starts its own countdown; earlier ones are stopped only by a red-light entry.
		StartCoroutine(StartGreenSignal());
	}

	IEnumerator StartGreenSignal()
	{
		yield return new WaitForSeconds(delayInTime);
		greenSignal.SetActive(true);
		if (OnSignalGreen != null)
		{
			OnSignalGreen();
		}
	}

	void OnIsoTriggerEnter(UltimateIsometricToolkit.physics.IsoCollider isoCollider)
	{
		if (isoCollider.gameObject.tag == "Player" && !IsGreenSignal)
		{
			Debug.Log("Car is coming");
			StopAllCoroutines();
			CarHandler.Instance.GenerateCar(SimpleIsoObjectController.Instance.currentDirection, SimpleIsoObjectController.Instance.currentPosition, Rules.KnowYourSignal);
		}
	}

	void OnIsoTriggerExit(UltimateIsometricToolkit.physics.IsoCollider isoCollider)
	{
		if (isoCollider.gameObject.tag == "Player")
		{
			if (IsGreenSignal)
			{
				greenSignal.SetActive(false);
			}

			if (Level1Controller.Instance != null)
			{
				Level1Controller.Instance.RewardBonus();
			}
		}
	}

}
