/*
 * Copies the text of textField into a private field on Start; OnGUI does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class RichTextScript : MonoBehaviour
{
    public Text textField;
    private string text;

    // Use this for initialization
    void Start()
    {
        text = textField.text;
    }

    void OnGUI()
    {
    }
}
