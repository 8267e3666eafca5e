/*
 * Builds one DOTween sequence on target: it rises and turns together, then squashes, while a
 * relative X move spans the whole run.
 */
using DG.Tweening;
using UnityEngine;

public class Sequences : MonoBehaviour
{
    public Transform target;

    void Start()
    {
        Sequence mySequence = DOTween.Sequence();
        mySequence.Append(target.DOMoveY(2, 1));
        mySequence.Join(target.DORotate(new Vector3(0, 135), 1));
        mySequence.Append(target.DOScaleY(0.2f, 1));
        // Duration() is 2 here (two one-second appended steps), so the X move covers the full
        // sequence; SetLoops then plays it four times yoyo.
        mySequence.Insert(0, target.DOMoveX(4, mySequence.Duration()).SetRelative());
        mySequence.SetLoops(4, LoopType.Yoyo);
    }
}
