/*
 * Follows the target vertically, 1.7 units ahead, with x fixed at 0 and z at -10, and uses
 * orthographic size 3.66 when the Ipad flag is set.
 */
using UnityEngine;

public class TopDownCameraControler : MonoBehaviour
{
	public Transform target;

	private Transform tpCamera;

	private void Awake()
	{
		tpCamera = transform;
	}

	void Start()
	{
		if (TopDownCarLevelController.Instance.Ipad)
		{
			GetComponent<Camera>().orthographicSize = 3.66f;
		}
	}

	void Update()
	{
		if (target != null)
		{
			tpCamera.position = new Vector3(0, target.position.y + 1.7f, -10);
		}
	}
}
