/*
 * Runs a rules quiz screen: on start it resets all scores, shuffles the rule cells and animates
 * the cells, tick labels and rules heading into view. Each cell's right and wrong tick buttons
 * call back with its rule number, and two lists share the state: rules still needing a right tick,
 * and rules already answered either way. The first answer for a rule is the only one that can
 * score, and only a right one does. Once every rule has been ticked right, gotoGame hands control
 * on after two seconds and hides this screen.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class RulesScreens : MonoBehaviour {

	public GameObject clickEffect;
	public GameObject parent;

	public Text rulesToFollowText;

	public GameObject[] cellArray;
	public GameObject cellParent;
	public GameObject tempBg;
	public GameObject text_yes;
	public GameObject text_no;

	/// <summary>
	/// Starts as 1 through cellArray.Length, so the tick callbacks expect 1-based rule numbers; a
	/// right tick removes its number, and an empty list ends the screen.
	/// </summary>
	private List<int> totalAnswersDone;
	private List<int> questionAlreadyAnswered;

	static int countWrong1 = 0;

	/// <summary>
	/// Swaps each cell in turn with a randomly picked cell, possibly itself, exchanging both
	/// positions and SerialNumber texts. Because the label text moves with the position, the
	/// numbers keep their on-screen order while the cells' other content is shuffled. For example,
	/// if cell A at slot 1 labelled 1 swaps with cell C at slot 3 labelled 3, A ends at slot 3
	/// showing 3.
	/// </summary>
	void randomizeCellsOrder(){
		foreach (GameObject cell in cellArray) {
			RectTransform item1 = cell.GetComponent<RectTransform>();
			Vector3 item1TempPos = item1.position;
			string item1Text = item1.Find ("SerialNumber").GetComponent<Text> ().text;
			
			RectTransform item2 = cellArray[UnityEngine.Random.Range(0, cellArray.Length)].transform.GetComponent<RectTransform>();
			
			item1.position = item2.position;
			item2.position = item1TempPos;

			item1.Find ("SerialNumber").GetComponent<Text> ().text = item2.Find ("SerialNumber").GetComponent<Text> ().text;
			item2.Find ("SerialNumber").GetComponent<Text> ().text = item1Text;

		}
	}

	// Use this for initialization
	void Start () {
		ScoreManager.Instance.resetScores ();
		List<Vector3> positionList = new List<Vector3>();
		int i =0;
		//Randomising the cell positions
		randomizeCellsOrder ();

		// Records each cell's shuffled position before snapping it down to y = -150, then tweens
		// it back to that recorded spot after a 1.5 s delay over 0.5 s.
		foreach (GameObject cell in cellArray) {
			positionList.Add(cell.transform.position);
			iTween.MoveTo(cell.gameObject, iTween.Hash("position", new Vector3(cell.transform.position.x, -150, cell.transform.position.z), "easetype", iTween.EaseType.spring, "time", 0.0f));
			iTween.MoveTo(cell.gameObject, iTween.Hash("position", positionList[i], "easetype", iTween.EaseType.spring,"delay", 1.5f, "time", 0.5f));
			i++;
		}

		Vector3 initialScale_yes = text_yes.transform.localScale;
		iTween.ScaleTo (text_yes, iTween.Hash("scale", Vector3.zero, "time", 0));
		iTween.ScaleTo (text_yes, iTween.Hash("scale", initialScale_yes, "easetype", iTween.EaseType.easeOutBounce, "delay", 1.5f, "time", 0.5));

		iTween.ScaleTo (text_no, iTween.Hash("scale", Vector3.zero, "time", 0));
		iTween.ScaleTo (text_no, iTween.Hash("scale", initialScale_yes, "easetype", iTween.EaseType.easeOutBounce, "delay", 1.5f ,"time", 0.5));

        // The heading's final position is captured before it is moved to y = 207, so the chained
        // tween can return it there.
        Vector3 rulesToFollowTextPos = rulesToFollowText.rectTransform.position;
		rulesToFollowText.rectTransform.position = new Vector3(rulesToFollowText.rectTransform.position.x, 207, rulesToFollowText.rectTransform.position.z);
		// This zero-time scale-down's completion callback chains the rest: the heading is shown,
		// the temporary background destroyed, the heading bounces to unit scale over 1 s, and only
		// then does it slide back and the cells fade in.
		iTween.ScaleTo(rulesToFollowText.gameObject, iTween.Hash("scale", Vector3.zero, "time", 0, "oncomplete", (Action)(() => {

			// Show rules to follow text
			rulesToFollowText.gameObject.SetActive(true);
			// Remove the temp scrunched up paper bg
			Destroy(tempBg);
			iTween.ScaleTo(rulesToFollowText.gameObject, iTween.Hash("scale", Vector3.one, "easetype", iTween.EaseType.easeOutBounce, "time", 1 , "oncomplete", (Action)(() => {

				iTween.MoveTo(rulesToFollowText.gameObject, iTween.Hash("position", rulesToFollowTextPos, "easetype", iTween.EaseType.spring, "time", 0.5f));

				for (int j = 0; j < cellArray.Length; j++) {
					// Fade-ins are staggered by 0.25 s per index, so four cells start at 0, 0.25,
					// 0.5 and 0.75 s.
					iTween.FadeTo(cellArray[j], iTween.Hash("alpha", 1, "includechildren", true, "time", 0.0f, "delay", j * 0.25f));
				}
			})));

		})));

		totalAnswersDone = new List<int>();
		for (int j = 1; j <= cellArray.Length; j++) {
			totalAnswersDone.Add (j);
		}

		questionAlreadyAnswered = new List<int>();
	}

	void OnTextScaleDone(){
		Debug.Log("Scale Down");
	}

	void createParticleEffect(Vector3 pos){
		GameObject go = Instantiate (clickEffect, Vector3.zero, Quaternion.identity);
		go.transform.parent = parent.transform;
		go.GetComponent<RectTransform> ().position = pos;
		Destroy (go, 2.0f);
	}

	public void callback_startGame(){
	}
	
	/// <summary>
	/// A rule's first answer adds 10 points, to game 3 when a FinalCarLevelController instance
	/// exists and to game 1 otherwise. A rule first answered wrong gets nothing from a later right
	/// tick.
	/// </summary>
	public void callback_tick_right(int ruleNumber){
		//For scoring
		if (!questionAlreadyAnswered.Contains (ruleNumber)) {
			questionAlreadyAnswered.Add (ruleNumber);
			if(FinalCarLevelController.Instance != null)
				ScoreManager.Instance.addScore_game3 (10);
			else
				ScoreManager.Instance.addScore_game1 (10);
		}
		
		// Removing the number here means only the first right tick for a rule plays the sound and
		// shows the mark found by the name Button_right_ plus the rule number.
		if (totalAnswersDone.Contains (ruleNumber)) {
			totalAnswersDone.Remove (ruleNumber);
			
			AudioHandler.Instance.playRightAnswers ();

			GameObject go = GameObject.Find("Button_right_" + ruleNumber);
			if(go != null){
				createParticleEffect(go.transform.position);
				go = go.transform.GetChild(0).gameObject;
				go.SetActive(true);
			}
				
		}

		// Fires once the list is empty; repeated taps within the 2 s wait find gotoGame already
		// scheduled.
		if (totalAnswersDone.Count <=0 && !IsInvoking("gotoGame")) {
			Invoke("gotoGame", 2.0f);
		}

	}

	/// <summary>
	/// Notifies each level controller whose instance exists, so both are called if both are
	/// present, before UIHandler switches to the game.
	/// </summary>
	void gotoGame(){
		
		if(FinalCarLevelController.Instance != null){
			FinalCarLevelController.Instance.OnRuleScreenSuccess();

		}
		if (Level1Controller.Instance != null) {
			Level1Controller.Instance.OnRuleComplete();
		}
		
		
		UIHandler.Instance.gotoGame();
		
		this.gameObject.SetActive (false);
	}
	
	/// <summary>
	/// Marks the rule as answered so it can no longer score. Every tap plays the wrong sound. The
	/// rule stays in the pending list, so a right tick is still needed to finish.
	/// </summary>
	public void callback_tick_wrong(int ruleNumber){

		//For scoring
		if (!questionAlreadyAnswered.Contains (ruleNumber)) {
			questionAlreadyAnswered.Add (ruleNumber);
			
		}

		AudioHandler.Instance.playWrongAnswers();
		
		GameObject go = GameObject.Find("Button_wrong_" + ruleNumber);
		if(go != null){
			go = go.transform.GetChild(0).gameObject;
			go.SetActive(true);

		}
	}



}
