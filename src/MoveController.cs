/*
 * Moves a CharacterController with a floating on-screen joystick. A touch that begins on the left
 * half of the screen puts the joystick under the finger and becomes the move touch, tracked by
 * fingerId until it ends. UpdateTouch_move turns the finger's offset from the joystick centre into
 * a stick vector of length at most 1. Update scales it by moveSpeed and deltaTime and turns it
 * into world space, and active_walk gates all movement.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoveController : MonoBehaviour {

	public int moveSpeed;
	public float gravity;
	public MoveJoystick moveJoystick;
	public Animation cameraAnimation;

	private CharacterController controller;
	private Vector3 moveDirection = Vector3.zero;
	private Touch touch;
	private int touchNumber;
	//touches on view field
	private bool mayViewJoystick_move;
	public bool active_walk=true;

	//Joystik move
	public GameObject moveJoystickObj;
	public GameObject vi;//Input field
	private GameObject moveJoystickStick;
	private float x0Bg_move;
	private float y0Bg_move;
	private Vector2 stickPosition_move;
	private Image joystickImg;
	private Image stickImg;

	private bool mayMoveJoystick;

	void Start () {
		moveJoystickStick = moveJoystickObj.transform.GetChild(0).gameObject;
		joystickImg = moveJoystickObj.GetComponent<Image> ();
		stickImg = moveJoystickStick.GetComponent<Image> ();
		controller = GetComponent<CharacterController>();
		controller.Move(Vector3.zero);
	}

	/// <summary>
	/// Began stores the background's lower-left corner in screen pixels, and later phases measure
	/// from the centre and scale so the edge equals 1. With a 200-pixel-wide joystick, a finger 50
	/// pixels right of centre gives x = 50 / 200 * 2 = 0.5. The visible stick moves a third of the
	/// background size per unit.
	/// </summary>
	void UpdateTouch_move(int num, TouchPhase phase, Vector2 position) {
		if (phase == TouchPhase.Began) {
			// Converts the touch to coordinates centred on the screen before placing the joystick.
			Vector3 newPosition = new Vector3(position.x-Screen.width/2, position.y-Screen.height/2,0);
			moveJoystickObj.transform.localPosition = newPosition;
			x0Bg_move = position.x - joystickImg.rectTransform.sizeDelta.x/2;
			y0Bg_move = position.y - joystickImg.rectTransform.sizeDelta.y/2;
			stickPosition_move = Vector2.zero;
			moveJoystickObj.transform.localPosition = newPosition;
		}
		if (phase == TouchPhase.Moved || phase == TouchPhase.Stationary) {
			stickPosition_move.x = position.x - x0Bg_move;
			stickPosition_move.y = position.y - y0Bg_move;

			stickPosition_move.x -= joystickImg.rectTransform.sizeDelta.x/2;
			stickPosition_move.y -= joystickImg.rectTransform.sizeDelta.y/2;

			stickPosition_move.x = stickPosition_move.x / joystickImg.rectTransform.sizeDelta.x;
			stickPosition_move.y = stickPosition_move.y / joystickImg.rectTransform.sizeDelta.y;

			stickPosition_move.x *= 2;
			stickPosition_move.y *= 2;

			// Vectors longer than 1 are normalised, so a diagonal push is no faster than a
			// straight one.
			stickPosition_move = (stickPosition_move.magnitude > 1.0f)? stickPosition_move.normalized:stickPosition_move;
			moveJoystickStick.GetComponent<Image> ().rectTransform.anchoredPosition = new Vector3 (stickPosition_move.x * (joystickImg.rectTransform.sizeDelta.x /3),stickPosition_move.y*(joystickImg.rectTransform.sizeDelta.y/3));
		}
		if (phase == TouchPhase.Ended || phase == TouchPhase.Canceled) {
			stickImg.rectTransform.anchoredPosition = Vector2.zero;
			mayViewJoystick_move = false;
			stickPosition_move = Vector2.zero;

			moveDirection = Vector3.zero;
		}
	}

	/// <summary>
	/// The result depends only on which half of the screen the touch is on: true for the right
	/// half, where the move joystick does not start.
	/// </summary>
	bool TouchOnUiElement_move(GameObject element, Vector2 position) {
		RectTransform elementRectTransform = element.GetComponent<RectTransform>();
		Vector3 elementPosition = Camera.main.WorldToScreenPoint(elementRectTransform.position);
		float pivotX = (elementRectTransform.pivot.x == 0) ? 1 : elementRectTransform.pivot.x;
		pivotX = (elementRectTransform.pivot.x == 1) ? 0 : pivotX;
		float pivotY = (elementRectTransform.pivot.y == 0) ? 1 : elementRectTransform.pivot.y;
		pivotY = (elementRectTransform.pivot.y == 1) ? 0 : pivotY;
		float x0 = elementPosition.x - elementRectTransform.pivot.x*elementRectTransform.sizeDelta.x;
		if (position.x < Screen.width/2) {
			return false;
		} else {
			return true;
		}
	}

	public void stop_run()
	{
		mayViewJoystick_move = false;
		stickPosition_move = Vector2.zero;
		moveDirection = Vector3.zero;
	}

	void Update() {
		if (active_walk) {
			for (int i = 0; i < Input.touchCount; ++i) {
				touch = Input.touches [i];
				// A new touch on the left half claims the joystick only if none is active.
				// Otherwise an ending touch with the tracked fingerId resets the stick.
				if (!TouchOnUiElement_move (vi, touch.position)

					&& !mayViewJoystick_move) {
					if (touch.phase == TouchPhase.Began) {
						mayViewJoystick_move = true;
						touchNumber = touch.fingerId;
					}
				} else {
					if (touch.phase == TouchPhase.Ended && touchNumber == touch.fingerId) {
						UpdateTouch_move (touch.fingerId, TouchPhase.Ended, touch.position);
						moveDirection = Vector3.zero;
					}
				}
				// Stick updates are skipped while the controller is airborne, so the last stick
				// value stays in use until it lands.
				if (mayViewJoystick_move && touch.fingerId == touchNumber && controller.isGrounded) {
					UpdateTouch_move (touch.fingerId, touch.phase, touch.position);
				}
			}
			if (stickPosition_move != Vector2.zero && mayViewJoystick_move) {
				// Horizontal motion is rebuilt from the stick each frame. With stick (0, 1),
				// moveSpeed 5 and a 0.02 s frame, the step is 0.1 units forward before it is
				// turned into world space.
				moveDirection = new Vector3 (stickPosition_move.x, 0, stickPosition_move.y) * moveSpeed * Time.deltaTime;
				moveDirection = transform.TransformDirection (moveDirection);
			}
			// When the stick is idle, moveDirection is not rebuilt, so y keeps dropping by gravity
			// each frame. Only a stick push, a touch end or stop_run resets it.
			moveDirection.y -= gravity;
			controller.Move (moveDirection);
		}
	}
}
