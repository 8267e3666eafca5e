/*
 * Moves an isometric boy sprite and sets his animator triggers for a road-safety scene. While
 * isMovingToRoad is set and no popup is shown, Update walks him right along x. It raises
 * OnCarTriggered once at x 59.5 and OnBoyRichedRoad at x 63, where the walk stops. GotoPark walks
 * him left to x 49.5 instead, and ResetBoy puts him back at the position captured in Start.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.UltimateIsometricToolkit.Scripts.Core;
using UnityEngine;

public class BallBoyController : MonoBehaviour
{
    public float speed;

    public event Action OnCarTriggered;
    public event Action OnBoyRichedRoad;

    IsoTransform isoTransform;

    SpriteRenderer renderer;

    const string playWithBall = "ballWalk";
    const string playWithBallFront = "boyWalkFront";
    const string boyIdle = "boyIdle";
    const string walkCasual = "boyWalk";

    Animator animator;

    public bool isMovingToRoad;

    bool isCarTriggered;

    float CarPoint = 63, StartPoint = 56;
    float CarTriggerPoint = 59.5f;

    Vector3 startPos;
    Vector3 ParkPosition = new Vector3(48, 0, 26.5f);
    public bool IsPopupShown;
    public Vector3 currentPosition
    {
        get { return isoTransform.Position; }
    }

    void Awake()
    {
        isoTransform = gameObject.GetComponent<IsoTransform>();
        renderer = gameObject.GetComponent<SpriteRenderer>();
        animator = gameObject.GetComponent<Animator>();
    }
    // Use this for initialization
    void Start()
    {
        startPos = currentPosition;
    }

    // Update is called once per frame
    void Update()
    {
        if(isMovingToRoad && !IsPopupShown)
        {
            MovePlayer(Vector3.right);

            // isCarTriggered lets the car event fire once per walk, and ResetBoy clears it so the
            // next walk can fire it again.
            if (!isCarTriggered)
            {
                if (currentPosition.x >= CarTriggerPoint)
                {
                    isCarTriggered = true;
                    if (OnCarTriggered != null)
                        OnCarTriggered();
                }
            }


            if (currentPosition.x >= CarPoint)
            {
                isMovingToRoad = false;
                if (OnBoyRichedRoad != null)
                    OnBoyRichedRoad();
            }
        }
    }

    public void MoveBoyForward()
    {
        MovePlayer(Vector3.forward);
        animator.SetTrigger(playWithBall);
    }

    void MovePlayer(Vector3 dir)
    {
        // Movement is skipped only when a popup is shown and no road walk is running, so a road
        // walk still moves with the flag set.
        if (IsPopupShown && !isMovingToRoad)
            return;

        isoTransform.Translate(dir * speed * Time.deltaTime);

        // Moves to the side flip the sprite and forward or back moves unflip it, so the flip
        // follows the last direction moved.
        renderer.flipX = (dir == Vector3.right || dir == Vector3.left);
    }

    public void MoveToRoad(bool withBall)
    {
        isMovingToRoad = true;
        renderer.flipX = true;
        animator.SetTrigger(playWithBall);
    }

    public void ResetBoy()
    {
        isCarTriggered = false;
        isoTransform.Position = startPos;
        animator.SetTrigger(boyIdle);
        isMovingToRoad = false;
    }


    public void PlayInPark()

    {
        StartCoroutine(GotoPark());
    }

    IEnumerator GotoPark()
    {
        animator.SetTrigger(playWithBallFront);

        // Each check is followed by a yield and then a step, so the boy can end slightly below x
        // 49.5 before going idle.
        while (isoTransform.Position.x > 49.5f)
        {
            yield return null;
            MovePlayer(Vector3.left);
        }

        animator.SetTrigger(boyIdle);
    }
}
