/*
 * Central singleton for the top-down car level. It holds the player car, scripted traffic,
 * pedestrians and day and night signals, and other scripts call its methods to start, stop and
 * reset them. It also keeps the player's respawn position, which UpdateLastResetPos moves and
 * ResetCar applies, and switches to night mode through StartCarLights.
 */
using UnityEngine;

public class TopDownCarLevelController : MonoBehaviour
{
	public static TopDownCarLevelController Instance;
	public TopDownCarController PlayerCar;
	public TopDownOtherCarController SlowCar;
	public TopDownOtherCarController SlowCar1;
	public TopDownOtherCarController Ambulance;

	public TopDownOtherCarController BridgeCar1;
	public TopDownOtherCarController BridgeCar2;
	public TopDownOtherCarController BridgeCar3;
	public TopDownOtherCarController BridgeCar4;

	public TopDownOtherCarController HighwayCar1;
	public TopDownOtherCarController HighwayCar2;
	public TopDownOtherCarController HighwayCar3;
	public TopDownOtherCarController HighwayCar4;

	public PersonWalkController schoolBoy1;
	public PersonWalkController schoolGirl1;

	public PersonWalkController zebraCorsser1;
	public PersonWalkController zebraCrosser2;
	public PersonWalkController zebraCorsser3;
	public PersonWalkController zebraCrosser4;

	public TopDownSignalControler Signal;
	public TopDownSignalControler NightSignal;

	public bool IsNightTime;
	public bool Testing;
	public bool Ipad;

	private void Awake()
	{
		Instance = this;
		// The car's scene position is the first respawn point until UpdateLastResetPos moves it.
		LastResetPos = PlayerCar.transform.position;
		IsWeb = false;
	}

	void Start()
	{
		// A width-to-height ratio above 0.7 counts as Ipad: 768x1024 gives 0.75 and is flagged,
		// while 1080x1920 gives 0.5625 and is not.
		Ipad = (float)Screen.width / Screen.height > 0.7f;
	}

	public void StartLevel()
	{
		StartCar();
	}

	public void StartCarLights()
	{
		PlayerCar.SetNightTime();
		IsNightTime = true;
	}

	#region Car operations

	public void UpdateLastResetPos(float yPos)
	{
		Debug.Log("SET TO HIGHWAY => " + yPos);

		// The respawn point is placed 10 units behind the given y. The car's Reset replaces x with
		// the Lane2 point, so yPos 50 puts the car at (-0.6, 40, 0).
		LastResetPos = new Vector3(0, yPos - 10, 0);
	}

	public void StartCar()
	{
		if (AudioHandler.Instance)
		{
			AudioHandler.Instance.pauseBgMusic();
		}
		PlayerCar.StartMoving();
	}

	public void StopCar()
	{
		PlayerCar.StopMoving();
	}

	private Vector3 LastResetPos;
	public void ResetCar(bool setYellow = false)
	{
		PlayerCar.Reset(LastResetPos);
		// The yellow flag can only be kept or cleared here, never turned on: passing true keeps an
		// active flag, and the default clears it.
		if (PlayerCar.IsYellowLine)
		{
			PlayerCar.IsYellowLine = setYellow;
		}
		// Also drops any ShowActNow call still scheduled through Invoke.
		CancelInvoke("ShowActNow");
	}

	public void StartSlowCar()
	{
	}

	public void StartAmbulance()
	{
		// The ambulance starts one second later, and only if the player car can still move at that
		// point.
		Invoke("StartAmbulanceWithDelay", 1f);
	}

	void StartAmbulanceWithDelay()
	{
		if (!PlayerCar.CanMove)
			return;
		Ambulance.gameObject.SetActive(true);
		Ambulance.Reset();
		Ambulance.StartCar();
	}

	void ShowActNow()
	{
		TopDownUIController.Instance.InfoScreen.ShowActNow();
	}

	public void StopAmbulance()
	{
		Ambulance.StopCar();
		Ambulance.gameObject.SetActive(false);
	}

	public void ResetAmbulance()
	{
		Ambulance.Reset();
		Ambulance.gameObject.SetActive(false);
	}

	public void StartBridgeCar()
	{
		BridgeCar2.StartCar();
		BridgeCar3.StartCar();
	}

	public void StopBridgeCar()
	{
		BridgeCar2.StopCar();
		BridgeCar3.StopCar();
	}

	public void ResetBridgeCar()
	{
		BridgeCar2.Reset();
		BridgeCar3.Reset();
	}

	public void StartHighwayCar()
	{
		HighwayCar3.StartCar();
	}

	public void StopHighwayCar()
	{
		HighwayCar3.StopCar();
	}

	public void ResetHighwayCar()
	{
		HighwayCar3.Reset();
	}

	public void StopSlowCar()
	{
	}

	public void ResetSlowCar()
	{
	}

	public void OnPhoneAccept()
	{
		TopDownUIController.Instance.OnRuleBreak(Rules.TalkingOnPhone);
	}

	public void OnPhoneDecline()
	{
		StartCar();
	}
	public void OnFoggyRoadRightAnswer()
	{
		StartCar();
	}
	public void OnFoggyRoadWrongAnswer()
	{
		TopDownUIController.Instance.OnRuleBreak(Rules.FoggyRoad);
	}

	public void OnLoudMusicResponce(bool low)
	{
		if (low)
		{
			StartCar();
		}
		else
		{
			TopDownUIController.Instance.OnRuleBreak(Rules.LoudMusic);
		}
	}

	#endregion Car Operations

	#region Walk Operations

	public void MoveSchoolBoy()
	{
		schoolBoy1.StartWalking();
		schoolGirl1.StartWalking();
	}
	public void ResetSchoolBoys()
	{
		schoolBoy1.Reset();
		schoolGirl1.Reset();
	}



	public void MoveZebraCrossser()
	{
		zebraCorsser1.StartWalking();
		zebraCrosser2.StartWalking();
		zebraCorsser3.StartWalking();
		zebraCrosser4.StartWalking();
	}

	public void ResetZebraCrosser()
	{
		zebraCorsser1.Reset();
		zebraCrosser2.Reset();
		zebraCorsser3.Reset();
		zebraCrosser4.Reset();
	}

	#endregion Walk operations

	public void StartSignal()
	{
		// IsNightTime is set only by StartCarLights, so both signal methods act on the day signal
		// until that runs.
		if (IsNightTime)
		{
			NightSignal.StartSignal();
		}
		else
		{
			Signal.StartSignal();
		}
	}

	public void ResetSignal()
	{
		if (IsNightTime)
		{
			NightSignal.Reset();
		}
		else
		{
			Signal.Reset();
		}
	}

	/// <summary>
	/// Awake overwrites this initial true with false.
	/// </summary>
	public bool IsWeb = true;
}
