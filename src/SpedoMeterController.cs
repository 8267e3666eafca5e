/*
 * Maps the player car's speed to a needle angle, compressing readings past 40, and toggles the
 * seat-belt icon.
 */
using UnityEngine;

public class SpedoMeterController : MonoBehaviour
{
	public Transform Needle;
	public GameObject SeatBeltOn;

	private float CurrentAngle;
	public float CurrentSpeed
	{
		get { return Mathf.Abs(CurrentAngle); }
	}

	private float MaxSpeed;
	private float speedGapLow = -40;
	private float speedGapHigh = -100;
	private float MaxAngle = -130;

	void Start()
	{
		MaxSpeed = TopDownCarLevelController.Instance.PlayerCar.maxSpeed;
	}

	public void UpdateNeedlePos(float speed)
	{
		// At full speed, 0.15 gives -130. Beyond -40 the excess is divided by 1.5, so -130 becomes
		// -100, and 0.075 gives -65 and then about -56.7.
		CurrentAngle = (speed * MaxAngle / MaxSpeed);
		CurrentAngle = CurrentAngle < speedGapLow ? speedGapLow + (CurrentAngle - speedGapLow) / 1.5f : CurrentAngle;
		Needle.rotation = Quaternion.Euler(0, 0, CurrentAngle);
	}

	public void UpdateSeatBeltStatus(bool isOn)
	{
		SeatBeltOn.SetActive(isOn);
	}
}
