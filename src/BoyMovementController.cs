/*
 * Moves an isometric boy right, scaled by frame time on each MoveToCar call, and copies the
 * position into currentPosition. It shows a seated sprite by turning the animator off first.
 */
using Assets.UltimateIsometricToolkit.Scripts.Core;
using UnityEngine;

public class BoyMovementController : MonoBehaviour {

	SpriteRenderer renderer;
	Animator animator;
	public Sprite SeatingInCar;
	public Vector3 currentPosition;

    IsoTransform isoTransform;

    float CarPoint = 59.5f, StartPoint = 55.5f;

    void Awake()
    {
        isoTransform = gameObject.GetComponent<IsoTransform>();
        renderer = gameObject.GetComponent<SpriteRenderer>();
        animator = gameObject.GetComponent<Animator>();
    }

    public void MoveToCar()
    {
		isoTransform.Translate(Vector3.right * Time.deltaTime);
		currentPosition = isoTransform.Position;
    }


	public void SitInCar()
	{
		animator.enabled = false;
		renderer.sprite = SeatingInCar;
	}

	public void SetAnimator(bool flag)
	{
		animator.enabled = flag;
	}
}
