/*
 * Moves a car along one isometric axis from where it stands toward a target, then raises
 * OnHitPlayer and destroys itself, either when the path ends or earlier on touching an object
 * tagged Player. Awake caches the IsoTransform, and StartMovingTo must run before Update moves
 * anything.
 */
using System;
using DG.Tweening;
using Assets.UltimateIsometricToolkit.Scripts.Core;
using Assets.UltimateIsometricToolkit.Scripts.Utils;
using UnityEngine;

public class RoadSideCar : MonoBehaviour
{
    bool isMoving;
    Vector3 startPos;
    Vector3 endPos;
    float speed = 0.5f;
    IsoTransform isoTransform;
    float time;
    bool isMovingX;
    float compareAxis;
    
    private void Awake() {
        isoTransform = gameObject.GetComponent<IsoTransform> ();
    }

    void Update() {
        if (this.isMoving) {
            time += Time.deltaTime;
            if (this.isMovingX) {
                // Along x the car ends 3 units past the target x; y stays 0 and z keeps its start
                // value.
                isoTransform.Position = new Vector3(Mathf.Lerp(startPos.x, endPos.x + 3, time * speed),0,startPos.z);
            }
            else {
                // Along z the car ends 3 units short of the target z.
                isoTransform.Position = new Vector3(startPos.x,0,Mathf.Lerp(startPos.z, endPos.z -3, time * speed));
            } 

            // Lerp clamps t at 1, so after 2 seconds (1 / 0.5) the car stands at the end.
            if (time * speed >= 1) {
                isMoving = false;
                // The same event fires whether or not a player was touched.
                OnHitPlayer?.Invoke();
                Destroy(gameObject);
            }
        }
    }

    public void StartMovingTo(Vector3 endPos, Direction playerDirection) {
        time = 0;
        this.isMoving = true;
        startPos = isoTransform.Position;
        this.endPos = endPos;
        // Left or Right moves along x; any other direction moves along z.
        isMovingX = playerDirection == Direction.Left || playerDirection == Direction.Right;
    }

    void OnIsoTriggerEnter(UltimateIsometricToolkit.physics.IsoCollider isoCollider) {
        if (isoCollider.gameObject.tag == "Player") {
            isMoving = false;
            OnHitPlayer?.Invoke();
            Destroy(gameObject);
        }
    }

    public event Action OnHitPlayer;
}
