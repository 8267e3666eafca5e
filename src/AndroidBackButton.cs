/*
 * Quits the app after a confirmation when Escape (the Android back key) is pressed. Update opens
 * the AreUSurePopup if it is not already showing, and the popup's yes event, hooked in Awake,
 * calls Application.Quit.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class AndroidBackButton : MonoBehaviour
{


    public AreUSurePopup areUSurePopup; 
   
    void Awake()
    {

        this.gameObject.SetActive (false);
        this.gameObject.SetActive (true);
        areUSurePopup.callbackYesEvent += popupEvent_Yes;

    }


    void popupEvent_Yes()
    {
        Application.Quit ();
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            

            
           // Repeated presses do nothing while the popup is already on screen.
           if(!areUSurePopup.isPopupActive)
            {
                
                areUSurePopup.gameObject.SetActive(true);
            }
            

        }

    }
}
