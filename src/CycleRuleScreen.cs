/*
 * Rule quiz screen for the cycle level. Start resets scores, shuffles the rule cells and runs
 * iTween intro animations. Each correct tick removes its rule from totalAnswersDone; once that
 * list is empty, gotoGame runs after 2 s, plays a sound, hides the screen and notifies
 * Level3Controller. A wrong tick only marks the rule as answered and shows feedback.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine.UI;

public class CycleRuleScreen : MonoBehaviour {

    public GameObject clickEffect;
    public GameObject parent;

    public Text rulesToFollowText;
    public GameObject[] cellArray;
    public GameObject cellParent;
    public GameObject tempBg;


    public GameObject text_yes;
    public GameObject text_no;
    static int countWrong1 = 0;



    /// <summary>
    /// Rule numbers from 1 to cellArray.Length that are still to be ticked correctly; the list
    /// shrinks as the player answers.
    /// </summary>
    private List<int> totalAnswersDone ;

    /// <summary>
    /// Rules already ticked either way. A rule's first tick decides whether it scores, so a wrong
    /// first answer forfeits that rule's 10 points.
    /// </summary>
    List<int> questionAlreadyAnswered;


    
    /// <summary>
    /// Swaps both the screen position and the SerialNumber label between each cell and a random
    /// one, so each screen slot keeps its number while the rule content moves. Every cell needs a
    /// child named SerialNumber with a Text.
    /// </summary>
    private void randomizeCellsOrder()
    {
        foreach (GameObject cell in cellArray)
        {
            RectTransform rectCell = cell.GetComponent<RectTransform>();

            // swap position
            Vector3 initialPos = rectCell.position;
            // The label is saved before the swap so it can be written into the other cell.
            string cellIndex = rectCell.Find("SerialNumber").GetComponent<Text>().text;

            RectTransform otherRect =cellArray[Random.Range(0, cellArray.Length)].transform.GetComponent<RectTransform>();
            rectCell.position = otherRect.position;

            otherRect.position = initialPos;


            rectCell.Find("SerialNumber").GetComponent<Text>().text = otherRect.Find("SerialNumber").GetComponent<Text>().text;
            otherRect.transform.Find("SerialNumber").GetComponent<Text>().text = cellIndex;



        }
    }

    void Start()
    {
        ScoreManager.Instance.resetScores();

        // Records each cell's shuffled position so the second tween can bring the cell back there.
        List<Vector3> cellArrayTempPositions = new List<Vector3>();


        int counter = 0;
        randomizeCellsOrder();

        foreach (GameObject cell in cellArray)
        {

            cellArrayTempPositions.Add(cell.transform.position);
            // A zero-time tween drops the cell to y = -150 at once; the next tween springs it back
            // to its recorded position after 1.5 s, over 0.5 s.
            iTween.MoveTo(cell.gameObject, iTween.Hash("position", new Vector3(cell.transform.position.x, -150, cell.transform.position.z), "easetype", iTween.EaseType.spring, "time", 0));

            iTween.MoveTo(cell.gameObject, iTween.Hash("position", cellArrayTempPositions[counter], "easetype", iTween.EaseType.spring, "delay", 1.5, "time", 0.5));

            counter++;
        }

        // text_no is also scaled back to text_yes's original scale.
        Vector3 tempScale = text_yes.transform.localScale;

        iTween.ScaleTo(text_yes.gameObject, iTween.Hash("scale", Vector3.zero, "time", 0 ));
        iTween.ScaleTo(text_yes.gameObject, iTween.Hash("scale", tempScale, "easetype", iTween.EaseType.easeOutBounce, "delay", 1.5, "time", 0.5 ));



        iTween.ScaleTo(text_no.gameObject, iTween.Hash("scale", Vector3.zero, "time", 0));
        iTween.ScaleTo(text_no.gameObject, iTween.Hash("scale", tempScale, "easetype", iTween.EaseType.easeOutBounce, "delay", 1.5, "time", 0.5));


        Vector3 rulesToFollowTextPos = rulesToFollowText.rectTransform.position;

        // The title sits at y = 207 while it pops in, then moves back to its saved position.
        rulesToFollowText.rectTransform.position = new Vector3(rulesToFollowText.rectTransform.position.x, 207, rulesToFollowText.rectTransform.position.z);

        // Chained callbacks: after the instant shrink, the title is shown and tempBg destroyed.
        // The title then bounces to full scale over 1 s and returns to its original position,
        // while the cells fade in 0.25 s apart (cell 0 at 0 s, cell 3 at 0.75 s).
        iTween.ScaleTo(rulesToFollowText.gameObject, iTween.Hash("scale", Vector3.zero, "time", 0, "oncomplete", new System.Action(() =>
        {


            rulesToFollowText.gameObject.SetActive(true);
            Destroy(tempBg);
            iTween.ScaleTo(rulesToFollowText.gameObject, iTween.Hash("scale", Vector3.one, "easetype", iTween.EaseType.easeOutBounce, "time", 1, "oncomplete", new System.Action(() =>
            {

                iTween.MoveTo(rulesToFollowText.gameObject, iTween.Hash("position", rulesToFollowTextPos, "easetype", iTween.EaseType.spring, "time", 0.5));
                
				for ( int i = 0; i < cellArray.Length; i++) {

					iTween.FadeTo (cellArray[i], iTween.Hash ("alpha", 1, "includechildren", true, "time", 0, "delay", i * 0.25));
				}


            }
            )
            ));
        }
        )
        ));

        totalAnswersDone = new List<int>();
        // Numbering starts at 1, matching the ruleNumber values and button names such as
        // Button_right_1.
        for (int i = 1; i <= cellArray.Length; i++)
        {
            totalAnswersDone.Add(i);
        }

        questionAlreadyAnswered = new List<int> ();
    }

    /// <summary>
    /// Spawns the click effect under parent at the given world position and destroys it after 2 s.
    /// </summary>
    private void createParticleEffect(Vector3 pos)
    {
        GameObject e = Instantiate(clickEffect, Vector3.zero, Quaternion.identity);
        e.transform.parent = parent.transform;
        e.GetComponent<RectTransform>().position = pos;
        Destroy(e, 2);
    }
    public void callback_startGame()
    {
    }

    public void callback_tick_right(int ruleNumber)
    {

        // The score rises by 10 only on the first answer to a rule.
        if (!questionAlreadyAnswered.Contains(ruleNumber))
        {
            questionAlreadyAnswered.Add(ruleNumber);

            ScoreManager.Instance.addScore_game2(10);

        }
        // The Contains check turns repeated correct ticks on a rule into no-ops for the sound and
        // the effect.
        if (totalAnswersDone.Contains(ruleNumber))
        {
            totalAnswersDone.Remove(ruleNumber);

            AudioHandler.Instance.playRightAnswers();

            // The button is found by name; its first child is the tick mark that gets enabled.
            GameObject tempButton = GameObject.Find("Button_right_" + ruleNumber);
            if (tempButton != null)
            {
                createParticleEffect(tempButton.transform.position);
                tempButton = tempButton.transform.GetChild(0).gameObject;
                tempButton.SetActive(true);
            }


        }

        // The IsInvoking guard stops a second scheduling if more ticks arrive during the 2 s wait.
        if (totalAnswersDone.Count <= 0 && !IsInvoking("gotoGame"))
        {

            Invoke("gotoGame", 2);
        }

    }

    void gotoGame()
    {
        AudioHandler.Instance.playWellDoneAfterRules();
        this.gameObject.SetActive(false);

        if (Level3Controller.Instance != null)
        {
            Level3Controller.Instance.OnRuleScreenSuccess();
        }

    }


    public void callback_tick_wrong(int ruleNumber)
    {
        if (!questionAlreadyAnswered.Contains(ruleNumber))
        {
            questionAlreadyAnswered.Add(ruleNumber);
        }

     
        // The wrong sound plays on every wrong tick, including repeats.
        AudioHandler.Instance.playWrongAnswers();

        GameObject tempButton = GameObject.Find("Button_wrong_" + ruleNumber);
        if (tempButton != null)
        {
            tempButton = tempButton.transform.GetChild(0).gameObject;
            tempButton.SetActive(true);
        }
    }


}
