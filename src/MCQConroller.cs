/*
 * Handles one multiple-choice card. It fills its question and option texts from a parsed line. On
 * the first pick it colours the chosen option and, if wrong, also the correct one. It then adds
 * 100 or takes 50 from TopDownScoreManager, plays a sound and raises OnAnswerSelected with whether
 * the pick was right. Later picks are ignored because answered stays set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MCQConroller : MonoBehaviour
{
    [Range(1, 4)]
    public int CorrectOption;
    public int SelectedOption;
    public event System.Action<bool> OnAnswerSelected;

    public List<Image> ImageList;
    public Sprite rightColor;
    public Sprite WrongColor;
    public Text Question;
    public List<Text> Options;
    bool answered = false;

    public void OnOptionSelected(int id)
    {
        if (!answered)
        {
            if (id == CorrectOption)
            {
                // Option ids are 1-based, so id 1 maps to ImageList[0].
                ImageList[id - 1].sprite = rightColor;
                TopDownScoreManager.Instance.Increase(100);
                AudioHandler.Instance.playRightAnswers();
            }
            else
            {
                ImageList[id - 1].sprite = WrongColor;
                ImageList[CorrectOption - 1].sprite = rightColor;
                TopDownScoreManager.Instance.Decrease(50);
                AudioHandler.Instance.playWrongAnswers();
            }
            answered = true;
            if (OnAnswerSelected != null)
            {
                OnAnswerSelected(id == CorrectOption);
            }
        }
    }

    public void Reset()
    {

    }

    public void UpdateText(List<string> _options)
    {
        // Element 0 holds the correct option number, element 1 the question, and elements from
        // index 2 one text per entry of Options; for example, "2/Q/A/B/C/D" sets CorrectOption to
        // 2 and the four option texts. Fewer than Options.Count + 2 entries throws, and so does a
        // non-numeric element 0.
        CorrectOption = int.Parse(_options[0]);
        Question.text = _options[1];
        for (int i = 0; i < Options.Count; i++)
        {
            Options[i].text = _options[i + 2];
        }
    }
}
