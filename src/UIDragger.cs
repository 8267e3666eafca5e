/*
 * Makes a UI item draggable onto a target, where a match is a collider whose GameObject name
 * equals this item's name. Trigger callbacks keep isProperMatch and oppositeCollider current while
 * the item overlaps colliders, and OnEndDrag reads them on drop. A matched drop reveals the
 * target's Text, destroys the item and reports to CyclePuzzle. Any other drop deactivates the
 * UIBubble and puts the item back where it stood at Start.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIDragger : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler {

    /// <summary>
    /// Shared by all draggers and set to the item whose drag began most recently.
    /// </summary>
    public static GameObject itemBeingDragged;
    private Vector3 startPosition;
    private Transform startParent;


	private Transform rectTransform;

	private bool isProperMatch;
    /// <summary>
    /// Captured once in Start and used as the return point for failed drops, instead of the
    /// drag-start position.
    /// </summary>
    private Vector3 initialPosition;
    private UIBubble bubbleRef;
    private Collider2D oppositeCollider;

    // Use this for initialization
    void Start () {
		rectTransform = GetComponent<RectTransform> ();

        bubbleRef = GetComponent<UIBubble>();

        initialPosition = rectTransform.position;
    }

    #region IBeginDragHandler implementation

    public void OnBeginDrag(PointerEventData eventData)
    {

        UIDragger.itemBeingDragged = gameObject;

        startPosition = transform.position;

        bubbleRef.activate();
	}

	#endregion

        #region IDragHandler implementation

    public void OnDrag(PointerEventData eventData)
    {
        // Follows the mouse in screen pixels, assigned directly as the world position.
        transform.position = Input.mousePosition;
    }

    #endregion

    #region IEndDragHandler implementation

    public void OnEndDrag(PointerEventData eventData)
    {
         
         
        if (isProperMatch == true)   
		{
            //show hidden text
            if (oppositeCollider)
            {
                oppositeCollider.GetComponent<Text>().enabled = true;
            }
				

            // Destroy takes effect at the end of the frame, so CyclePuzzle is notified while this
            // object still exists.
            Destroy(gameObject);

            CyclePuzzle.Instance.somePuzzleCompleted();
        }
        else
        {
            bubbleRef.deactivate();
            transform.position = initialPosition;
        }
    }

    #endregion

    /// <summary>
    /// Runs for each overlapping collider. A same-named one sets the match and is remembered, and
    /// any other clears it, so when several overlap, the last one processed decides.
    /// </summary>
    void OnTriggerStay2D(Collider2D other)
    {
        if (other.name == transform.name)
        {
            print("===OnTriggerStay2D : " + other.name);
            print("match : " + transform.name);
            isProperMatch = true;

            oppositeCollider = other;

        }else
            isProperMatch = false;
    }

    // Leaving the matching target ends the match, so a drop away from it fails.
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.name == transform.name)
            isProperMatch = false;
    }
}
