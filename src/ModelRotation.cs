/*
 * Rotates this object as one finger drags. Rotation starts only when the touch begins on a
 * collider tagged ItemModel in layer 5, and the object snaps back to its starting rotation when
 * the touch ends or is cancelled.
 */
using UnityEngine;

public class ModelRotation : MonoBehaviour {

	private Ray ray;
	private RaycastHit hit;
	private bool mayRotate;
	private float horizontalSpeed = 2f;
	private float verticalSpeed = 2f;
	private Quaternion startQuaternion;

	void Update () {
		if (Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Began) {
			Ray ray = Camera.main.ScreenPointToRay (Input.touches [0].position);
			if (Physics.Raycast (ray, out hit, 100.0f, 1 << 5)) {
				if (hit.collider.CompareTag ("ItemModel")) {
					mayRotate = true;
					startQuaternion = transform.rotation;
				}
			}
		}
		if (mayRotate) {
			// Each frame's finger movement times 2 becomes rotation in degrees, so a 10-pixel drag
			// to the right turns the object by -20 degrees around Y.
			if (Input.touches [0].phase == TouchPhase.Moved || Input.touches[0].phase == TouchPhase.Stationary) {
				float H = horizontalSpeed * Input.touches [0].deltaPosition.x;
				float V = verticalSpeed * Input.touches [0].deltaPosition.y;
				transform.Rotate (-V, -H, 0);
			}
		}

		if (mayRotate) {
			if (Input.touches [0].phase == TouchPhase.Ended || Input.touches [0].phase == TouchPhase.Canceled) {
				mayRotate = false;
				transform.rotation = startQuaternion;
			}
		}
	}


}
