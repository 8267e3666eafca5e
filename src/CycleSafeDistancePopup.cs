/*
 * Safe-distance failure popup with the same wrong-mark, effect and popup timing as the other cycle
 * popups. Continue hides it first, then notifies Level3Controller and applies a penalty.
 */
using UnityEngine;

public class CycleSafeDistancePopup : MonoBehaviour {
	public GameObject		wrong;
	public GameObject		overlay;
	public GameObject		popup;
	public Animator			effectAnim;


		void OnEnable()
		{
				wrong.SetActive (true);
				overlay.SetActive (false);
				popup.SetActive (false);
				Invoke ("playEffect", 0.5f);
		}

	
		public void playEffect()
		{
				wrong.SetActive (false);
				overlay.SetActive (true);
				effectAnim.SetTrigger ("playEffect");
		
				Invoke ("showPopup", 1);
		}
	
		public void showPopup()
		{
				popup.SetActive (true);
		
		}

		public void callback_continue()
		{
				this.gameObject.SetActive(false);
				
				Level3Controller.Instance.OnKeepDistanceContinue();
				Level3Controller.Instance.ApplyPenalty();
		}
}
