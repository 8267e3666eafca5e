/*
 * Acts as a trigger zone in an isometric level. When a Player-tagged collider enters, it lifts the
 * player's blocked direction, may grant a one-time bonus, then switches on Rule to drive whichever
 * level controller, UI, car spawner or signal is present. On exit it puts this zone's blocked
 * directions back on the player for the look, zebra and signal rules, and for the signal rule it
 * starts the green-light countdown on the linked SignalController. Most branches reach shared
 * singletons through their Instance fields and only some of them are null-checked, so the effects
 * depend on which level controllers exist in the scene.
 */
using Assets.UltimateIsometricToolkit.Scripts.Core;
using UltimateIsometricToolkit.controller;
using UnityEngine;

public class RuleController : MonoBehaviour
{
	/// <summary>
	/// Tells zones with the same Rule apart. Id 1 marks a warning or popup zone in several rules, 2
	/// adds a player reset at zebra crossings, and 99 shows the signal-ahead popup when a
	/// Level1Controller exists.
	/// </summary>
	public int Id;
	public Rules Rule;
	/// <summary>
	/// Passed to InGameController on entry, and compared with the player's heading when leaving a
	/// LookLeftRight zone.
	/// </summary>
	public Direction NextDirection;
	public SignalController Signal;
	/// <summary>
	/// Copied onto SimpleIsoObjectController on exit for the look, zebra and signal rules. Entering
	/// any zone first resets the player's NotAllowed to None.
	/// </summary>
	public Direction NotAllowed;
	public Direction NotAllowed2;
	public bool isGainingPoints;


	public event System.Action OnCrossingRoad;
	public event System.Action OnLevelComplete;

	/// <summary>
	/// Keeps the bonus to one grant per zone instance. It is set only when a Level1 or Level3
	/// controller actually took the reward, so an entry with neither present leaves it open.
	/// </summary>
	bool pointGained = false;

	private IsoTransform isoTransform;

	private void Awake()
	{
		isoTransform = gameObject.GetComponent<IsoTransform>();
	}

	private void showZebraCrossingUI()
	{
		UIHandler.Instance.showPopup_crossOnZebraCrossing();
	}

	void OnIsoTriggerEnter(UltimateIsometricToolkit.physics.IsoCollider isoCollider)
	{
		if (isoCollider.gameObject.tag == "Player")
		{
			Debug.Log(gameObject.name + " enters trigger with " + isoCollider.gameObject.name + ", awesome! " + Rule);
			if (SimpleIsoObjectController.Instance != null)
			{
				SimpleIsoObjectController.Instance.NotAllowed = Direction.None;
			}
			// If both Level1 and Level3 controllers exist, one entry grants both rewards before
			// the flag blocks later entries.
			if (isGainingPoints && !pointGained)
			{
				if (Level1Controller.Instance != null)
				{
					Level1Controller.Instance.RewardBonus();
					pointGained = true;
				}
				if (Level3Controller.Instance != null)
				{
					ScoreManager.Instance.addScore_game2(Level3Controller.Instance.bonus);
					pointGained = true;
				}
			}
			switch (Rule)
			{
				case Rules.None:
					break;
				case Rules.LookLeftRight:
					InGameController.Instance.SetLookLeftRightButton(true);
					InGameController.Instance.OnUpdateDirection(NextDirection);
					break;
				case Rules.ZebraCrossing:
					InGameController.Instance.OnUpdateDirection(NextDirection);
					// Invoke finds showZebraCrossingUI by its name string, so renaming that method
					// stops the popup, which appears half a second after entry.
					if (Id == 1 || Id == 2)
					{
						Invoke("showZebraCrossingUI", 0.5f);
						if (SimpleIsoObjectController.Instance != null)
							SimpleIsoObjectController.Instance.isZebraCrossingShown = true;

						if (Id == 2)
						{
							SimpleIsoObjectController.Instance.ResetPlayer();
						}
					}
					break;
				case Rules.WalkOnFootpath:
					// Announces the crossing to subscribers, then spawns a car from the player's
					// current direction and position.
					if (OnCrossingRoad != null)
					{
						OnCrossingRoad();
					}
					CarHandler.Instance.GenerateCar(SimpleIsoObjectController.Instance.currentDirection, SimpleIsoObjectController.Instance.currentPosition, Rule);
					break;
				case Rules.SchoolAhead:
					CheckFinalCarLevelCollider();
					break;
				case Rules.DontCrossBetweenParkedCars:
					if (BallBoyLevelConroller.Instance != null)
					{
						BallBoyLevelConroller.Instance.OnCarHitPlayer();
					}
					break;
				case Rules.LightColorClothsAtNight:
					break;
				case Rules.DontRushOnStret:
					break;
				case Rules.KnowYourSignal:
					if (InGameController.Instance != null)
					{
						InGameController.Instance.OnUpdateDirection(NextDirection);
					}
					if (Level1Controller.Instance != null)
					{
						if (Id == 99)
						{
							UIHandler.Instance.ShowPopup_SignalAhead();
						}
					}
					CheckFinalCarLevelCollider();
					break;
				case Rules.LevelComplete:
					// The event fires first. Level3 is preferred over Level1, and either one
					// returns early, so the reset position below is not updated. With neither
					// present, the well-done popup shows and the reset position is still recorded.
					if (OnLevelComplete != null)
					{
						OnLevelComplete();
					}
					if (Level3Controller.Instance != null)
					{
						Level3Controller.Instance.OnLevelComplete();
						return;
					}
					else if (Level1Controller.Instance != null)
					{
						Level1Controller.Instance.OnLevelComplete();
						return;
					}
					else
					{
						UIHandler.Instance.showPopup_wellDone();
					}
					break;
				case Rules.SlowDownOnIntersaction:
					if (Level3Controller.Instance != null)
					{
						// Id 1 is the warning zone ahead of the intersection; any other Id reports
						// arriving too fast to Level3Controller.
						if (Id == 1)
						{
							UIHandler.Instance.ShowNotification("Slow down on Intersection.");
						}
						else
						{
							Level3Controller.Instance.FastSpeedAtIntersection();
						}
					}
					CheckFinalCarLevelCollider();
					break;
				case Rules.SlowDownOnZebraCrossing:
					if (Level3Controller.Instance != null)
					{
						if (Id == 1)
						{
							UIHandler.Instance.ShowNotification("Zebra Crossing ahead.");
						}
						else
						{
							Level3Controller.Instance.FastSpeedAtZebraCrossing();
						}
					}
					CheckFinalCarLevelCollider();
					break;
				case Rules.RideInCycleLane:
					UIHandler.Instance.ShowNotification("Be watchful, obstacles ahead.");
					break;
				case Rules.TalkingOnPhone:
					CheckFinalCarLevelCollider();
					break;
				case Rules.LoudMusic:
					CheckFinalCarLevelCollider();
					break;
				default:
					Debug.Log("===========>");
					break;
			}

			// Every rule except WalkOnFootpath makes this zone's position the player's new reset
			// point, so a footpath zone never becomes a respawn spot.
			if (Rule != Rules.WalkOnFootpath)
			{
				if (SimpleIsoObjectController.Instance != null)
				{
					SimpleIsoObjectController.Instance.SetupLastResetPostion(isoTransform.Position);
				}
			}
		}
	}

	void OnIsoTriggerExit(UltimateIsometricToolkit.physics.IsoCollider isoCollider)
	{
		if (isoCollider.gameObject.tag == "Player")
		{
			print("Rule : " + Rule);
			switch (Rule)
			{
				case Rules.None:
					break;
				case Rules.LookLeftRight:
					// If the player used the look button, its record is cleared. Otherwise,
					// leaving in NextDirection counts as crossing without looking and a car is
					// spawned. Any other heading just turns the look button off.
					if (SimpleIsoObjectController.Instance.LastRuleFollowed == Rules.LookLeftRight)
					{
						SimpleIsoObjectController.Instance.SetRuleFollowed(Rules.None);
					}
					else if (SimpleIsoObjectController.Instance.currentDirection == NextDirection)
					{
						CarHandler.Instance.GenerateCar(SimpleIsoObjectController.Instance.currentDirection, SimpleIsoObjectController.Instance.currentPosition, Rule);
					}
					else
					{
						InGameController.Instance.SetLookLeftRightButton(false);
					}

					SimpleIsoObjectController.Instance.NotAllowed = NotAllowed; // Update Not Allowed direction
					SimpleIsoObjectController.Instance.NotAllowed2 = NotAllowed2; // Update Not Allowed direction
					break;
				case Rules.ZebraCrossing:
					if (SimpleIsoObjectController.Instance != null)
					{
						SimpleIsoObjectController.Instance.NotAllowed = NotAllowed; // Update Not Allowed direction
						SimpleIsoObjectController.Instance.NotAllowed2 = NotAllowed2; // Update Not Allowed direction
					}

					break;
				case Rules.WalkOnFootpath:
					break;
				case Rules.DontRunOnRoad:
					break;
				case Rules.DontCrossAtBends:
					break;
				case Rules.LightColorClothsAtNight:
					break;
				case Rules.DontRushOnStret:
					break;
				case Rules.KnowYourSignal:
					// Leaving the signal zone starts the linked signal's delayed green light.
					if (Signal != null)
					{
						Signal.ShowGreenSignalAfterDelay();
					}
					if (SimpleIsoObjectController.Instance != null)
					{
						SimpleIsoObjectController.Instance.NotAllowed = NotAllowed; // Update Not Allowed direction
						SimpleIsoObjectController.Instance.NotAllowed2 = NotAllowed2; // Update Not Allowed direction
					}
					break;
				default:
					break;
			}
		}
	}

	/// <summary>
	/// Used by the school, signal, intersection, zebra, phone and music rules. It acts only when a
	/// FinalCarLevelController exists: Id 1 shows the current rule popup and any other Id checks
	/// the rule.
	/// </summary>
	private void CheckFinalCarLevelCollider()
	{
		if (FinalCarLevelController.Instance != null)
		{
			if (Id == 1)
			{
				FinalCarLevelController.Instance.ShowCurrentRulePopup();
			}
			else
			{
				FinalCarLevelController.Instance.CheckCurrentRule();
			}
		}
	}
}
