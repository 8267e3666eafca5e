/*
 * Drives the player's car in a top-down lane level. Arrow keys or the Move methods set flags, and
 * Update turns them into lane changes, speed changes, forward motion along y, engine sound and
 * speed-limit rule breaks. Lanes are x positions: Lane1 -1.72, Lane2 -0.6, Lane3 0.6 and Lane4
 * 1.72, with only Lane2 and Lane3 reachable off the highway. Speed is a per-frame step capped at
 * maxSpeed and is sent to the speedometer, whose reading Update then checks against the bridge and
 * highway limits. StartMoving must run before the car advances, and StopMoving halts it and clears
 * all input flags.
 */
using System.Collections;
using UnityEngine;

public class TopDownCarController : MonoBehaviour
{
	public GameObject RotateGrp;
	private Transform Car;
	public float currentSpeed;
	public GameObject NightObject;
	public GameObject LeftIndicator;
	public GameObject RightIndicator;
	private AudioSource carSound;

	public bool IsMoving { get { return currentSpeed > 0; } }
	/// <summary>
	/// maxSpeed is 3 * 0.05 = 0.15 units per frame, and IsMovingFast is true only at that cap.
	/// </summary>
	public bool IsMovingFast { get { return currentSpeed >= (speed * speedFactor); } }
	public float maxSpeed { get { return speed * speedFactor; } }

	private float beforeRotate;
	private bool isMovingLeftRight;
	private bool MovingLeft;
	private bool MovingRight;
	public bool isAccelarating;
	public bool isBraking;
	private float speed = 3f;
	private float horizontalSpeed = 1.5f;
	private float accelaration = 0.008f;
	private float speedFactor = 0.05f;

	private float brakingSpeed = 0.035f;

	private float leftLanePoint = -0.6f;
	private float rightLanePoint = 0.6f;
	private float leftHighwayPoint = -1.72f;
	private float rightHighwayPoint = 1.72f;
	private bool canMove;
	public bool CanMove { get { return canMove; } }

	public static TopDownCarController Instance;
	private bool isOnLeft = true;
	/// <summary>
	/// Together with IsHighway, this picks the branch Update takes for a lane change. StartMoving
	/// and both Reset overloads put the car back in Lane2.
	/// </summary>
	public Lane currentLane = Lane.Lane2;
	public bool IsYellowLine;
	public bool IsHighway = true;
	public bool SideWayControls = true;
	public bool IsOldBridge;

	private void Awake()
	{
		Instance = this;
		Car = transform;
		NightObject.SetActive(false);
		carSound = GetComponent<AudioSource>();
	}

	public void SetNightTime()
	{
		NightObject.SetActive(true);
	}

	public void StartMoving()
	{
		canMove = true;
		Vector3 pos = transform.position;
		pos.x = leftLanePoint;
		currentLane = Lane.Lane2;
		transform.position = pos;
		TopDownHUDControler.Instance.ShowMobileButton(true);
	}

	public void StopMoving()
	{
		canMove = false;
		MovingLeft = MovingRight = isAccelarating = isBraking = false;
		currentSpeed = 0;
		carSound.Stop();
		TopDownHUDControler.Instance.ShowMobileButton(false);
	}

	public void Reset()
	{
		// Moves the car 25 units back along y and 0.6 to the right, leaving lane and input flags
		// as they are.
		transform.position -= new Vector3(leftLanePoint, 25, 0);
		currentSpeed = 0;
	}

	public void Reset(Vector3 pos)
	{
		MovingLeft = MovingRight = isAccelarating = isBraking = false;
		pos.x = leftLanePoint;
		transform.position = pos;
		currentSpeed = 0;
		currentLane = Lane.Lane2;
		isOnLeft = !IsHighway;
	}

	void Update()
	{
		// Only the first matching key event in this chain is handled each frame.
		if (Input.GetKeyDown(KeyCode.UpArrow))
		{
			isAccelarating = true;
		}
		else if (Input.GetKeyUp(KeyCode.UpArrow))
		{
			isAccelarating = false;
		}
		else if (Input.GetKeyDown(KeyCode.DownArrow))
		{
			isBraking = true;
		}
		else if (Input.GetKeyUp(KeyCode.DownArrow))
		{
			isBraking = false;
		}

		if (Input.GetKeyDown(KeyCode.LeftArrow))
		{
			MoveLeft();
		}
		else if (Input.GetKeyDown(KeyCode.RightArrow))
		{
			MoveRight();
		}

		// A lane change slides 1.5 units per second until x passes the target lane point. The
		// position is not snapped, so it can end slightly beyond that point.
		if (MovingLeft)
		{
			if (currentLane == Lane.Lane3)
			{
				if (Car.position.x > leftLanePoint)
				{
					Car.Translate(Vector3.left * horizontalSpeed * Time.deltaTime);
				}
				else
				{
					currentLane = Lane.Lane2;
					MovingLeft = false;
					if (!IsHighway)
					{
						isOnLeft = true;
					}

					//reset yellow line
					if (IsYellowLine)
					{
						// Crossing from Lane3 to Lane2, Lane2 to Lane3 or Lane3 to Lane4 while
						// IsYellowLine is set reports one HighwayYellow break and clears the flag.
						IsYellowLine = false;
						TopDownUIController.Instance.OnRuleBreak(Rules.HighwayYellow);
					}
				}
			}
			else if (currentLane == Lane.Lane2 && IsHighway)
			{
				if (Car.position.x > leftHighwayPoint)
				{
					Car.Translate(Vector3.left * horizontalSpeed * Time.deltaTime);
				}
				else
				{
					currentLane = Lane.Lane1;
					MovingLeft = false;
					isOnLeft = true;
				}
			}
			else if (currentLane == Lane.Lane4 && IsHighway)
			{
				if (Car.position.x > rightLanePoint)
				{
					Car.Translate(Vector3.left * horizontalSpeed * Time.deltaTime);
				}
				else
				{
					currentLane = Lane.Lane3;
					MovingLeft = false;
					isOnLeft = false;
				}
			}
			// RotateLeft clears canRotate, so the tilt plays once per key press rather than on
			// every frame of the slide.
			if (canRotate)
			{
				RotateLeft();
			}
		}
		else if (MovingRight)
		{
			if (currentLane == Lane.Lane2)
			{
				if (Car.position.x < rightLanePoint)
				{
					Car.Translate(Vector3.right * horizontalSpeed * Time.deltaTime);
				}
				else
				{
					currentLane = Lane.Lane3;
					MovingRight = false;
					if (!IsHighway)
					{
						isOnLeft = false;
					}

					//reset yellow line
					if (IsYellowLine)
					{
						IsYellowLine = false;
						TopDownUIController.Instance.OnRuleBreak(Rules.HighwayYellow);
					}
				}
			}
			else if (currentLane == Lane.Lane3 && IsHighway)
			{
				if (Car.position.x < rightHighwayPoint)
				{
					Car.Translate(Vector3.right * horizontalSpeed * Time.deltaTime);
				}
				else
				{
					currentLane = Lane.Lane4;
					MovingRight = false;
					isOnLeft = false;
					//reset yellow line
					if (IsYellowLine)
					{
						IsYellowLine = false;
						TopDownUIController.Instance.OnRuleBreak(Rules.HighwayYellow);
					}
				}
			}
			else if (currentLane == Lane.Lane1 && IsHighway)
			{
				if (Car.position.x < leftLanePoint)
				{
					Car.Translate(Vector3.right * horizontalSpeed * Time.deltaTime);
				}
				else
				{
					currentLane = Lane.Lane2;
					MovingRight = false;
					isOnLeft = false;
				}
			}
			if (canRotate)
			{
				RotateRight();
			}
		}
		// Each frame adds 0.0004, or 0.00044 on the highway, so reaching 0.15 takes about 375
		// frames (341 on the highway). The last step stops at the cap, so full speed reads 100 and
		// does not break the highway limit.
		if (currentSpeed < speed * speedFactor && !isBraking && canMove && isAccelarating)
		{
			currentSpeed = Mathf.Min(currentSpeed + (IsHighway ? (accelaration * 1.1f) : accelaration) * speedFactor, speed * speedFactor);
		}
		else
		{
			// Also reached while accelerating at the cap, where a held key leaves speed unchanged.
			// Coasting removes 0.00012 per frame, so full speed drains in about 1250 frames.
			if (!isAccelarating && !isBraking)
			{
				if (currentSpeed > 0)
				{
					currentSpeed -= (accelaration * speedFactor) * 0.3f;
					if (currentSpeed < 0)
					{
						currentSpeed = 0;
					}
				}
			}
			else if (isBraking)
			{
				if (currentSpeed > 0)
				{
					// Braking removes 0.00175 per frame, about 86 frames from 0.15, and replays
					// the brake sound on each of those frames.
					currentSpeed -= brakingSpeed * speedFactor;
					currentSpeed = currentSpeed < 0 ? 0 : currentSpeed;
					AudioHandler.Instance.PlayBrakeSound();
				}
			}
		}

		if (canMove)
		{
			// Speed is added to y as a per-frame step and is not scaled by deltaTime.
			Car.position += new Vector3(0, currentSpeed);
			TopDownUIController.Instance.UpdateSpeedoMeter(currentSpeed);
		}
		else
		{
			TopDownUIController.Instance.UpdateSpeedoMeter(0);
		}

		// Muting stops the engine sound at once, even while the car is moving.
		if (currentSpeed > 0 && !carSound.isPlaying && !TopDownHUDControler.Instance.SfxMuted)
		{
			carSound.Play();
		}
		else if ((currentSpeed == 0 && carSound.isPlaying) || TopDownHUDControler.Instance.SfxMuted)
		{
			carSound.Stop();
		}

		// These checks read the speedometer's scaled value, not currentSpeed. The bridge reading
		// passes 85 when the raw angle falls below -107.5, which is about 0.124 units per frame. A
		// break is reported on every frame the limit is exceeded.
		if (IsOldBridge && TopDownUIController.Instance.SpeedoMeter.CurrentSpeed > 85)
		{
			TopDownUIController.Instance.OnRuleBreak(Rules.SpeedLimit);
		}

		if (IsHighway && TopDownUIController.Instance.SpeedoMeter.CurrentSpeed > 100)
		{
			TopDownUIController.Instance.OnRuleBreak(Rules.SpeedLimit);
		}
	}

	/// <summary>
	/// Armed by MoveLeft and MoveRight, and cleared by the Rotate methods.
	/// </summary>
	bool canRotate;
	private void RotateLeft()
	{
		canRotate = false;
		StartCoroutine(TurnIndicator(true));
		// Tilts the body 8 degrees over half a second, then RotateDefault straightens it over
		// another half second.
		iTween.RotateTo(RotateGrp, iTween.Hash("z", 8, "time", 0.5, "oncomplete", new System.Action(RotateDefault)));
	}
	private void RotateRight()
	{
		canRotate = false;
		StartCoroutine(TurnIndicator(false));
		iTween.RotateTo(RotateGrp, iTween.Hash("z", -8, "time", 0.5, "oncomplete", new System.Action(RotateDefault)));
	}

	void RotateDefault()
	{
		iTween.RotateTo(RotateGrp, iTween.Hash("z", 0, "time", 0.5));
	}

	/// <summary>
	/// Blinks the indicator twice (on, off, on, off) in 0.35-second steps, about 1.05 seconds in
	/// all.
	/// </summary>
	IEnumerator TurnIndicator(bool left)
	{
		var go = left ? LeftIndicator : RightIndicator;
		go.SetActive(true);
		yield return new WaitForSeconds(.35f);
		go.SetActive(false);
		yield return new WaitForSeconds(.35f);
		go.SetActive(true);
		yield return new WaitForSeconds(.35f);
		go.SetActive(false);
	}

	public void MoveLeft()
	{
		// Ignored while braking or when SideWayControls is off. The lane test stops the car
		// leaving Lane1 on the highway or Lane2 elsewhere, but canRotate is still armed either
		// way.
		if (!isMovingLeftRight && !isBraking && SideWayControls)
		{
			if ((IsHighway && currentLane != Lane.Lane1) || (!IsHighway && currentLane != Lane.Lane2))
			{
				MovingLeft = true;
			}
			canRotate = true;
		}
	}

	public void MoveRight()
	{
		if (!isMovingLeftRight && !isBraking && SideWayControls)
		{
			if ((IsHighway && currentLane != Lane.Lane4) || (!IsHighway && currentLane != Lane.Lane3))
			{
				MovingRight = true;
			}
			canRotate = true;
		}
	}
}
