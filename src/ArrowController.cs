/*
 * Keeps a static reference to the last instance to wake and turns its local rotation about z to
 * point the arrow in a Direction, starting at Forward.
 */
using UnityEngine;

public class ArrowController : MonoBehaviour {


	public static ArrowController Instance;

	void Awake()
	{
		Instance = this;

		OnUpdateDirection (Direction.Forward);
	}


	public void  OnUpdateDirection(Direction dir)
	{

		Debug.LogFormat ("OnUpdateDirection : {0}", dir);
		// A Direction value not listed here leaves the rotation as it was.
		switch (dir) {
		case Direction.Forward:
			transform.localRotation = Quaternion.Euler(new Vector3 (0f, 0f, 270f));
			break;
		case Direction.Back:
			transform.localRotation = Quaternion.Euler(new Vector3 (0f, 0f, 90f));
			break;
		case Direction.Left:
			transform.localRotation = Quaternion.Euler(new Vector3 (0f, 0f, 0f));
			break;
		case Direction.Right:
			transform.localRotation = Quaternion.Euler(new Vector3 (0f, 0f, 180f));
			break;
		}
	}
}
