// Stand-in for the UI Extensions ScrollRectEnsureVisible component: scrolls a ScrollRect to centre an item.
using UnityEngine;
using UnityEngine.UI;

public class ScrollRectEnsureVisible : MonoBehaviour
{
    // Moves the content along the scroll rect's scrolling axes so the item's centre meets the view's centre.
    public void CenterOnItem(RectTransform target)
    {
        ScrollRect scroll = GetComponent<ScrollRect>();
        Transform view = scroll.viewport != null ? scroll.viewport : scroll.transform;
        Vector3 shift = view.position - target.position;
        if (!scroll.horizontal) shift.x = 0;
        if (!scroll.vertical) shift.y = 0;
        shift.z = 0;
        scroll.content.position += shift;
    }
}
