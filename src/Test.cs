/*
 * Logs isometric trigger and collision entries, and keeps IsCollided true while a Player-tagged
 * collider is colliding with this object. The last instance to wake becomes Test.Instance.
 */
using UnityEngine;

public class Test : MonoBehaviour
{
	public static Test Instance;

	private void Awake()
	{
		Instance = this;
	}

	public bool IsCollided = false;
	void OnIsoTriggerEnter(UltimateIsometricToolkit.physics.IsoCollider isoCollider)
	{
		Debug.Log(gameObject.name + " enters trigger with " + isoCollider.gameObject.name);
	}

	void OnIsoCollisionEnter(UltimateIsometricToolkit.physics.IsoCollision isoCollisionInfo)
	{
		Debug.Log(gameObject.name + " enters collision with " + isoCollisionInfo.isoCollider.name);
		if (isoCollisionInfo.isoCollider.gameObject.CompareTag("Player"))
		{
			IsCollided = true;
		}
	}

	void OnIsoCollisionExit(UltimateIsometricToolkit.physics.IsoCollision isoCollisionInfo)
	{
		if (isoCollisionInfo.isoCollider.gameObject.CompareTag("Player"))
		{
			IsCollided = false;
		}
	}
}
