using System;
using Assets.UltimateIsometricToolkit.Scripts.Core;
using UnityEngine;

/// <summary>
/// The player's car (or cycle) in the iso scenes. It drives along the iso z axis, toward +z or,
/// when IsMovingDown, toward -z, at the speed set by the last StartMoving, SlowDown or SpeedUp.
/// </summary>
public class PlayerCarController : MonoBehaviour
{
    public float normalSpeed = 5f;
    public float slowSpeed = 2f;
    public float fastSpeed = 8f;
    public bool IsMovingDown;

    public event Action OnCarHitPlayer;

    IsoTransform isoTransform;
    Animator animator;
    Vector3 startPosition;
    float speed;

    public Vector3 currentPosition
    {
        get { return isoTransform.Position; }
    }

    public bool IsMoving
    {
        get { return speed > 0; }
    }

    /// <summary>
    /// Normal speed counts as fast: only a car slowed by braking passes a speed check.
    /// </summary>
    public bool IsMovingFast
    {
        get { return speed > slowSpeed; }
    }

    void Awake()
    {
        isoTransform = GetComponent<IsoTransform>();
        animator = GetComponent<Animator>();
        startPosition = isoTransform.Position;
    }

    void Update()
    {
        isoTransform.Translate((IsMovingDown ? Vector3.back : Vector3.forward) * speed * Time.deltaTime);
    }

    public void StartMoving()
    {
        speed = normalSpeed;
    }

    public void StopMoving()
    {
        speed = 0;
    }

    // The pedals never start a stopped car.
    public void SlowDown()
    {
        speed = Mathf.Min(speed, slowSpeed);
    }

    public void SpeedUp()
    {
        if (IsMoving)
            speed = fastSpeed;
    }

    public void SetZPosition(float z)
    {
        Vector3 pos = isoTransform.Position;
        isoTransform.Position = new Vector3(pos.x, pos.y, z);
    }

    public void ResetPostion()
    {
        isoTransform.Position = startPosition;
    }

    public void startAnimation()
    {
        animator.enabled = true;
    }

    void OnIsoTriggerEnter(UltimateIsometricToolkit.physics.IsoCollider other)
    {
        if (other.gameObject.tag == "Player" && OnCarHitPlayer != null)
            OnCarHitPlayer();
    }
}
