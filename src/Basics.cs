using DG.Tweening;
using UnityEngine;

public class Basics : MonoBehaviour
{
    public Transform cubeA, cubeB;

    /// <summary>
    /// SetRelative makes the end value an offset. A cube at (0,0,0) goes to (-2,2,0) and back, with
    /// -1 meaning loop forever.
    /// </summary>
    void Start()
    {
        // Initialize DOTween: no recycling, safe mode on, log errors only
        DOTween.Init(false, true, LogBehaviour.ErrorsOnly);

        // Simple usage: move a cube back and forth relative to its position
        cubeA.DOMove(new Vector3(-2, 2, 0), 1)
            .SetRelative()
            .SetLoops(-1, LoopType.Yoyo);
            
        // More complex usage: same as above but using DOTween.To on cubeB.position
        DOTween.To(() => cubeB.position, x => cubeB.position = x, new Vector3(-2, 2, 0), 1)
            .SetRelative()
            .SetLoops(-1, LoopType.Yoyo);
    }
}
