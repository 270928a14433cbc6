/*
 * Reads a fixed UI joystick through EventSystem pointer handlers and exposes the result as
 * InputDirection, an x/z vector of length at most 1. Pressing counts as a drag, and releasing
 * recentres the stick.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MoveJoystick : MonoBehaviour, IDragHandler, IPointerUpHandler, IPointerDownHandler {

	private Image bgJoystickImg;
	private Image joystickImg;

	public Vector3 InputDirection { set; get; }

	void Start () {
		bgJoystickImg = GetComponent<Image> ();
		joystickImg = transform.GetChild (0).GetComponent<Image> ();
		InputDirection = Vector3.zero;
	}

	public virtual void OnDrag (PointerEventData pointerEventData) {
		Vector2 pos = Vector2.zero;
		if (RectTransformUtility.ScreenPointToLocalPointInRectangle (bgJoystickImg.rectTransform, pointerEventData.position, pointerEventData.pressEventCamera, out pos)) {
			pos.x=(pos.x / bgJoystickImg.rectTransform.sizeDelta.x);
			pos.y=(pos.y / bgJoystickImg.rectTransform.sizeDelta.y);

			// Maps the local point to the range -1 to 1 across the background, using a different
			// offset when the pivot is 1. With pivot 0 and a 100-wide image, a point 75 from the
			// left gives 0.75 * 2 - 1 = 0.5. With pivot 1, local values run from -1 to 0, hence
			// the +1.
			float x = (bgJoystickImg.rectTransform.pivot.x == 1 )? pos.x*2+1: pos.x*2-1;
			float y = (bgJoystickImg.rectTransform.pivot.y == 1 )? pos.y*2+1: pos.y*2-1;
			InputDirection = new Vector3 (x,0,y);
			InputDirection = (InputDirection .magnitude > 1 )? InputDirection .normalized: InputDirection;

			joystickImg.rectTransform.anchoredPosition = new Vector3 (InputDirection.x * (bgJoystickImg.rectTransform.sizeDelta.x /3),InputDirection.z*(bgJoystickImg.rectTransform.sizeDelta.y/3));
		}
	}

	public virtual void OnPointerUp (PointerEventData pointerEventData) {
		InputDirection = Vector3.zero;
		joystickImg.rectTransform.anchoredPosition = Vector2.zero;
	}

	public virtual void OnPointerDown (PointerEventData pointerEventData) {
		OnDrag (pointerEventData);
	}
}
