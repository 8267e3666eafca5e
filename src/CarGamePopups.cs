/*
 * Drives the car game's rule popup. showForRule records the active rule, sets its text and shows
 * its hint board. ruleWasFollowed either hides everything or runs failedToFollowRule, which shows
 * a wrong mark and hides the pedals; timed Invokes then play the effect after 0.5 s and reveal the
 * popup 1 s after that. callback_continue closes the popup, restores the pedals in the final car
 * level and reports the failure, and two events let a listener react when the popup is presented
 * or removed.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class CarGamePopups : MonoBehaviour {

		public GameObject		wrong;
		public GameObject		overlay;
		public GameObject		popup;
		public Animator			effectAnim;
		public Button			continueBtn;
		public Text 			ruleText;
    public GameObject hintBoard;
    public GameObject hint_school;
    public GameObject hint_signal;
    public GameObject hint_shop;
    public GameObject hint_zebraCrossing;
    public GameObject hint_phone;
    public GameObject hint_loudMusic;


    /// <summary>
    /// This is the rule last passed to showForRule. failedToFollowRule and callback_continue read
    /// it, so showForRule must run before either of them.
    /// </summary>
    public Rules currentActiveRule;

    public GameObject brake;
    public GameObject accelerator;


    /// <summary>
    /// Both events are optional; each is null-checked before it is raised.
    /// </summary>
    public event Action havaldarPopup_presented;
    public event Action havaldarPopup_removed;

    /// <summary>
    /// Overwritten by each Awake, so it refers to the most recently created instance.
    /// </summary>
    public static CarGamePopups Instance;
	void Awake()
	{
        Debug.Log("CAR GAME POPUP INSTANCE");
        Instance = this;
		}

		void OnEnable()
		{
		}

		/// <summary>
		/// Disabling also hides the hint board and the popup, so the next enable starts with
		/// neither showing.
		/// </summary>
		void OnDisable()
		{
			if(hintBoard!=null)
				hintBoard.SetActive(false);

        popup.SetActive(false);
    }

		public void failedToFollowRule()
		{
        Debug.Log("Failed event");

            // This hides whichever board hintBoard currently refers to; updateRuleData below may
            // point the field at a different board.
            if (hintBoard != null)
				hintBoard.SetActive(false);
		
				updateRuleData(currentActiveRule);

				// The object may have been disabled by ruleWasFollowed or callback_continue, so it
				// is re-enabled before its children are shown.
				this.gameObject.SetActive(true);
				overlay.SetActive(false);
				popup.SetActive(false);
				wrong.SetActive(true);
				
				// call after display popup in Havaldar class
				if(havaldarPopup_presented != null) havaldarPopup_presented();


                // The pedal controls stay hidden during the failure sequence; callback_continue
                // decides whether they come back.
                brake.SetActive(false);
               accelerator.SetActive(false);


                // The wrong mark shows for 0.5 s, then playEffect runs and schedules showPopup 1 s
                // later, so the popup appears 1.5 s after the failure.
                Invoke("playEffect" , 0.5f);
		}

		public void ruleWasFollowed(bool wasFollowed)
		{
				// This drops any pending Invoke of failedToFollowRule on this component, so a
				// scheduled failure cannot fire after the outcome is decided.
				CancelInvoke("failedToFollowRule");
				if(wasFollowed)
				{
						if(hintBoard != null)	hintBoard.SetActive(false);
						this.gameObject.SetActive(false);
						
				
				}
				else
				{
						failedToFollowRule();
				}


                // The result reaches the final level controller after the popup handling, so on a
                // failure the failure sequence has already started.
                if (FinalCarLevelController.Instance != null)
                {
                    FinalCarLevelController.Instance.RuleSuccess = wasFollowed;
                }

        }
	
		
		public void showForRule(Rules rule)
		{

				// The rule is stored before updateRuleData so that a later failure shows the same
				// rule.
				currentActiveRule = rule;
				updateRuleData(rule);
				// For rules with no case in updateRuleData, hintBoard keeps whatever board it held
				// before. WearSeatBelt sets it to null, so no board is shown.
				if(hintBoard != null) hintBoard.SetActive(true);
		
				// All failure visuals are reset, so only the hint board shows until a failure
				// occurs.
				wrong.SetActive(false);
				effectAnim.gameObject.SetActive(false);
				overlay.SetActive(false);
				popup.SetActive(false);
		

				this.gameObject.SetActive(true);


    }

   

    /// <summary>
    /// Sets ruleText and hintBoard only for rules that have on-screen text; the other cases leave
    /// both unchanged. For example, ZebraCrossing gives the zebra text with hint_zebraCrossing, and
    /// WearSeatBelt gives the seatbelt text with no board.
    /// </summary>
    private void updateRuleData(Rules rule)
    {
		
				switch (rule) {
				case Rules.None:
						break;
				case Rules.LookLeftRight:
						break;
				case Rules.ZebraCrossing:
						ruleText.text = "Zebra crossing!\nStop for pedestrians. ";
				hintBoard = hint_zebraCrossing;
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
						ruleText.text = "Stop at red signal.\nWait for the signal\nto turn green to start.";
				hintBoard = hint_signal;
						break;
				case Rules.LevelComplete:
						break;
				case Rules.RideInCycleLane:
						break;
				case Rules.KeepLeft:
						break;
				case Rules.MainTainSafeDistance:
						break;
				case Rules.SlowDownOnIntersaction:
						ruleText.text = "Market/Residential area,\nlook for speed limit signs\nand follow them.";
				hintBoard = hint_shop;
						break;
				case Rules.TalkingOnPhone:
						ruleText.text = "Do Not\nuse cell phone\nwhile driving.\nIt distracts the driver.";
				hintBoard = hint_phone;
						break;
				case Rules.LoudMusic:
						ruleText.text = "Do Not\nplay loud music\nwhile driving.\nIt distracts the driver.";
				hintBoard = hint_loudMusic;
						break;

				case Rules.DontCrossBetweenParkedCars:
						break;
				case Rules.DontPlayCloseToRoad:
						break;
				case Rules.WearSeatBelt:
						ruleText.text = "Always wear the\nseatbelt.\nThey are provided\nfor your safety.";
				hintBoard = null;
						break;
				case Rules.SchoolAhead:
						ruleText.text = "School area,\nlook for speed limit signs\nand follow them.";
				hintBoard = hint_school;
						break;
				default:
						break;
				}
    }

		
		public void playEffect()
		{
				// Swaps the wrong mark for the overlay and the animation; the trigger name must
				// match a parameter on effectAnim's Animator.
				wrong.SetActive(false);
				effectAnim.gameObject.SetActive(true);
				overlay.SetActive(true);
				effectAnim.SetTrigger("playEffect");
				Invoke("showPopup" , 1);
		}
	
		public void showPopup()
		{	
        popup.SetActive(true);
    }

		public void callback_continue(){
		
		// call after hiding havaldar popup
		if(havaldarPopup_removed != null)havaldarPopup_removed();
		// After a seatbelt failure the pedals stay hidden. For other rules they return only when a
		// FinalCarLevelController exists.
		if (currentActiveRule == Rules.WearSeatBelt) {
						brake.SetActive(false);
						accelerator.SetActive(false);
				} else {

						if(FinalCarLevelController.Instance != null)
            				{
                				brake.SetActive(true);
                				accelerator.SetActive(true);
            				}
            
        	}


        // The popup is deactivated before OnRuleFailed, so that call sees it already closed.
        this.gameObject.SetActive(false);
		
		if (FinalCarLevelController.Instance != null)
        {
            FinalCarLevelController.Instance.OnRuleFailed();
                
        }

        switch (currentActiveRule) {
				case Rules.None:
						break;
				case Rules.LookLeftRight:
						break;
				case Rules.ZebraCrossing:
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
						break;
				case Rules.LevelComplete:
						break;
				case Rules.RideInCycleLane:
						break;
				case Rules.KeepLeft:
						break;
				case Rules.MainTainSafeDistance:
						break;
				case Rules.SlowDownOnIntersaction:
						break;
				case Rules.TalkingOnPhone:
						break;
				case Rules.LoudMusic:
						break;
				case Rules.DontCrossBetweenParkedCars:
						break;
				case Rules.DontPlayCloseToRoad:
						break;
				case Rules.WearSeatBelt:
						break;
				case Rules.SchoolAhead:
						break;
				default:
						break;
				}
    }

    // called when YES button is pressed in Phone popup
    public void phonePicked_yes()
    {
        // Answering the phone counts as a failure. It goes through ruleWasFollowed so that the
        // pending-failure cancel and the final-level report also run.
        ruleWasFollowed(false);
       
    }

    // called when NO button is pressed in Phone popup
    public void phonePicked_no()
    {
        ruleWasFollowed(true);
    }


    // called when YES button is pressed in Loud music popup
    public void loudMusic_yes()
    {
        ruleWasFollowed(false);
    }

    // called when NO button is pressed in Loud music popup
    public void loudMusic_no()
    {
        ruleWasFollowed(true);
    }
}
