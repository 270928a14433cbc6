/*
 * Turns a floating on-screen joystick into a first-person look control: a touch that begins in the
 * right half of the screen claims the joystick, and its drag rotates this object and raises or
 * lowers the camera. Update follows that one finger and passes its phases to UpdateTouch.
 * UpdateTouch converts the drag into stickPosition and, when the touch ends, folds it into the
 * committed yaw and pitch offsets spot and spoty. stop_view does the same commit outside touch
 * handling.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ViewController : MonoBehaviour 
{
	public bool active_vies = true;
	public int viewSpeed;
	public GameObject viewJoystickObj;
	public Transform cameraa;
	public GameObject FlareLight;
	public GameObject actionBtn;
	public GameObject inventoryBtn;
	private GameObject viewJoystickStick;
	private Image joystickImg;
	private Image stickImg;
	private Vector2 lastMousePosition ;
	private float x0Bg;
	private float y0Bg;
	private Vector2 stickPosition;
	/// <summary>
	/// True while one finger owns the joystick; while it is set, no other touch can claim it.
	/// </summary>
	private bool mayViewJoystick ;
	private int touchNumber = 0;
	/// <summary>
	/// Pitch limit in degrees when View_limit is off; with View_limit on, pitch is held to -10..30
	/// instead.
	/// </summary>
	private const int viewConstraint = 70;
	private Vector2 startPos = Vector2.zero;
	public int minSwipeDist ;
	bool canTeleport = false;
	void Start()
	{
		// The stick graphic must be the first child of the joystick object.
		viewJoystickStick = viewJoystickObj.transform.GetChild(0).gameObject;
		joystickImg = viewJoystickObj.GetComponent<Image>();
		stickImg = viewJoystickStick.GetComponent<Image>();
		viewRotation = transform.rotation;
	}
	public bool View_limit;
	Quaternion viewRotation ;
	/// <summary>
	/// Yaw in degrees accumulated from finished drags; spoty is the matching clamped pitch.
	/// </summary>
	public float spot;
	Quaternion b_01_y ;
	public float spoty;
	void Update()
	{
		if (active_vies) {
			for (int i = 0; i < Input.touchCount; i++) {
				number_tuch = i;
				touch = Input.touches [i];
				// Because TouchOnUiElement returns true for any touch in the left half of the
				// screen, only right-half touches can start a drag.
				if ((TouchOnUiElement (FlareLight, touch.position) == false && TouchOnUiElement (actionBtn, touch.position) == false && TouchOnUiElement (inventoryBtn, touch.position) == false && mayViewJoystick == false)) {
					if (touch.phase == TouchPhase.Began) {
						mayViewJoystick = true;
						touchNumber = touch.fingerId;
					}

				} else {
					{ 
						// Ending here also clears mayViewJoystick, so the check below does not
						// send Ended a second time.
						if (touch.phase == TouchPhase.Ended && touchNumber == touch.fingerId) {
							UpdateTouch (touch.fingerId, TouchPhase.Ended, touch.position);
						}

					}
				}
				// On the claiming frame this passes Began, which positions the joystick and zeroes
				// stickPosition.
				if (mayViewJoystick && touch.fingerId == touchNumber) {
					UpdateTouch (touch.fingerId, touch.phase, touch.position);
				} 
			} 
			if (stickPosition != Vector2.zero) {
				if (mayViewJoystick) {
					// Rescales stickPosition in place into degrees, with y negated. Because
					// UpdateTouch recomputes it every Moved or Stationary frame, the value left at
					// frame end is what Ended adds to spot and spoty. For example, 0.5 at a
					// Speed_Views of 2 gives 10 degrees.
					stickPosition.x = stickPosition.x * 10 * PlayerPrefs.GetFloat ("Speed_Views");
					stickPosition.y = -stickPosition.y * 10 * PlayerPrefs.GetFloat ("Speed_Views");
					float pitch = stickPosition.y + spoty;
					if (View_limit) {
						if (pitch >= 30) {
							pitch = 30;
						} else if (pitch <= -10) {
							pitch = -10;
						}
					} else if (pitch >= viewConstraint) {
						pitch = viewConstraint;
					} else if (pitch <= -viewConstraint) {
						pitch = -viewConstraint;
					}
					// The live drag is added to the committed offsets, so each new drag continues
					// from where the last one stopped.
					viewRotation.eulerAngles = new Vector3 (pitch, stickPosition.x + spot, 0);
					transform.rotation = viewRotation;
					Quaternion q = transform.rotation;
					q.eulerAngles = new Vector3 (q.eulerAngles.x, q.eulerAngles.y, 0);
					// eulerAngles.x is in 0..360, so negative pitches show up near 360. Each band
					// eases the camera toward a height over several frames. Angles in the gaps
					// between bands leave the camera where it is.
					if ((q.eulerAngles.x > 0) && (q.eulerAngles.x < 13)) {
						cameraa.localPosition = Vector3.Lerp (cameraa.localPosition, new Vector3 (0, 0.6f, 0), Time.deltaTime * 3);
					} else

					if ((q.eulerAngles.x > 14) && (q.eulerAngles.x < 27)) {
						cameraa.localPosition = Vector3.Lerp (cameraa.localPosition, new Vector3 (0, 0.5f, 0), Time.deltaTime * 3);
					} else
					if ((q.eulerAngles.x > 28) && (q.eulerAngles.x < 41)) {
						cameraa.localPosition = Vector3.Lerp (cameraa.localPosition, new Vector3 (0, 0.4f, 0), Time.deltaTime * 3);
					} else
					if ((q.eulerAngles.x > 42) && (q.eulerAngles.x < 55)) {
						cameraa.localPosition = Vector3.Lerp (cameraa.localPosition, new Vector3 (0, 0.3f, 0), Time.deltaTime * 3);
					} else
					if ((q.eulerAngles.x > 56) && (q.eulerAngles.x < 69)) {
						cameraa.localPosition = Vector3.Lerp (cameraa.localPosition, new Vector3 (0, 0.2f, 0), Time.deltaTime * 3);
					} else
					if ((q.eulerAngles.x > 70) && (q.eulerAngles.x < 71)) {
						cameraa.localPosition = Vector3.Lerp (cameraa.localPosition, new Vector3 (0, 0, 0), Time.deltaTime * 3);
					} else

					if ((q.eulerAngles.x < 360) && (q.eulerAngles.x > 347)) {
						cameraa.localPosition = Vector3.Lerp (cameraa.localPosition, new Vector3 (0, 0.6f, 0), Time.deltaTime * 3);
					} else
					if ((q.eulerAngles.x < 346) && (q.eulerAngles.x > 333)) {
						cameraa.localPosition = Vector3.Lerp (cameraa.localPosition, new Vector3 (0, 0.4f, 0), Time.deltaTime * 3);
					} else
					if ((q.eulerAngles.x < 332) && (q.eulerAngles.x > 319)) {
						cameraa.localPosition = Vector3.Lerp (cameraa.localPosition, new Vector3 (0, 0.3f, 0), Time.deltaTime * 3);
					} else
					if ((q.eulerAngles.x < 318) && (q.eulerAngles.x > 305)) {
						cameraa.localPosition = Vector3.Lerp (cameraa.localPosition, new Vector3 (0, 0.2f, 0), Time.deltaTime * 3);
					} else
					if ((q.eulerAngles.x < 304) && (q.eulerAngles.x > 291)) {
						cameraa.localPosition = Vector3.Lerp (cameraa.localPosition, new Vector3 (0, 0.1f, 0), Time.deltaTime * 3);
					} else
					if ((q.eulerAngles.x < 290) && (q.eulerAngles.x > 288)) {
						cameraa.localPosition = Vector3.Lerp (cameraa.localPosition, new Vector3 (0, 0f, 0), Time.deltaTime * 3);
					}

				}
			} 
		}
	}
	/// <summary>
	/// Joystick values are based on the background image size, measured from where the touch began.
	/// </summary>
	void UpdateTouch(int num , TouchPhase phase, Vector2 position)
	{
		if(phase == TouchPhase.Began)
		{
			Vector3 pos = new Vector3(position.x-Screen.width/2,position.y-Screen.height/2,0);
			viewJoystickObj.transform.localPosition = pos;
			// Lower-left corner of the background, so the value after the next two subtractions is
			// the offset from the touch start.
			x0Bg = position.x - joystickImg.rectTransform.sizeDelta.x/2;
			y0Bg = position.y - joystickImg.rectTransform.sizeDelta.y/2;
			stickPosition = Vector2.zero;
		}
		if(phase == TouchPhase.Moved || phase == TouchPhase.Stationary)
		{
			stickPosition.x = position.x - x0Bg;
			stickPosition.y = position.y - y0Bg;
			stickPosition.x -= joystickImg.rectTransform.sizeDelta.x/2;
			stickPosition.y -= joystickImg.rectTransform.sizeDelta.y/2;
			// Dividing by the size and doubling gives 2*offset/size, with no clamp. For example, a
			// 50 px drag on a 200 px background gives 0.5, and the stick is then drawn about 33 px
			// from the centre.
			stickPosition.x = stickPosition.x/joystickImg.rectTransform.sizeDelta.x;
			stickPosition.y = stickPosition.y/joystickImg.rectTransform.sizeDelta.y;
			stickPosition.x *= 2;
			stickPosition.y *= 2;
			viewJoystickStick.GetComponent<Image>().rectTransform.anchoredPosition = new Vector3(stickPosition.x * (joystickImg.rectTransform.sizeDelta.x/3),stickPosition.y * (joystickImg.rectTransform.sizeDelta.y/3));
		}
		if(phase == TouchPhase.Ended || phase == TouchPhase.Canceled)
		{
			stickImg.rectTransform.anchoredPosition = Vector2.zero;
			// Commits the drag the same way Update combined it, then applies the same clamp as the
			// live pitch.
			spot = stickPosition.x + spot ;
			spoty = stickPosition.y + spoty ;
			if (View_limit) {
				if (spoty >= 30) {
					spoty = 30;
				} else if (spoty <= -10) {
					spoty = -10;
				}
			} else if (spoty >= viewConstraint) {
				spoty = viewConstraint;
			} else if (spoty <= -viewConstraint) {
				spoty = -viewConstraint;
			}		
			mayViewJoystick = false;
			stickPosition = Vector2.zero;
		}
	}
	/// <summary>
	/// Ends any drag from outside touch handling, committing the current offset exactly as a touch
	/// end does.
	/// </summary>
	public void stop_view()
	{
		stickImg.rectTransform.anchoredPosition = Vector2.zero;
		spot = stickPosition.x + spot ;
		spoty = stickPosition.y + spoty ;
		if (View_limit) {
			if (spoty >= 30) {
				spoty = 30;
			} else if (spoty <= -10) {
				spoty = -10;
			}
		} else if (spoty >= viewConstraint) {
			spoty = viewConstraint;
		} else if (spoty <= -viewConstraint) {
			spoty = -viewConstraint;
		}		
		mayViewJoystick = false;
		stickPosition = Vector2.zero;
	}
	/// <summary>
	/// Looks only at the touch's x coordinate: it returns true when that is in the left half of the
	/// screen, whatever the element is.
	/// </summary>
	bool TouchOnUiElement( GameObject element,Vector2 position)
	{
		RectTransform rect = element.GetComponent<RectTransform>();
		Vector3 cord = Camera.main.WorldToScreenPoint(rect.position);

		if (position.x > Screen.width / 2)
			return false;
		return true;
	}
	int number_tuch;
	Touch touch;
}
