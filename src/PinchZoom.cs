using UnityEngine;

public class PinchZoom : MonoBehaviour {
	public static float orthoZoomSpeed = 0.05f;


	// Update is called once per frame
	void Update() {
		
		ApplyZoom ();
	}

	public static void ApplyZoom() {
		// Zoom changes only with exactly two touches. One or three fingers leave it as is.
		if (Input.touchCount == 2) {
			Touch touchZero = Input.GetTouch (0);
			Touch touchOne = Input.GetTouch (1);


			Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
			Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

			float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
			float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

			// This is positive when the fingers move closer, so the size grows and the view zooms
			// out. For example, fingers 100 px closer at speed 0.05 add 5 to the orthographic
			// size.
			float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;

			Camera.main.orthographicSize += deltaMagnitudeDiff * orthoZoomSpeed;
			// Zooming in stops short of zero, so the view never vanishes or turns over.
			Camera.main.orthographicSize = Mathf.Max(Camera.main.orthographicSize, 0.1f);
				
		}
	}
}
