/*
 * Checks walking, looking and the pitch limit through command drags, the fixed joystick through
 * raw touches, and which labels the crosshair shows as the view turns.
 */
using UnityEngine;
using Xunit;

/// <summary>Walking, looking, the fixed joystick and the crosshair.</summary>
public class MovingTests
{
	[Fact]
	public void WalkMovesWhereThePlayerFacesAndStopsOnRelease()
	{
		Commands game = Play.Start();
		// This drag turns the view 45°, so walking forward moves equally along x and z.
		game.Run("drag 700 300 1150 300 0.5");
		Vector3 start = Play.Object("Player").transform.position;
		// One second forward moves more than 2 units with no height change, and the player does
		// not move during the following second.
		game.Run("drag 300 300 300 400 1");
		Vector3 walked = Play.Object("Player").transform.position - start;
		Assert.True(walked.magnitude > 2f);
		Assert.Equal(walked.x, walked.z, 2);
		Assert.Equal(0f, walked.y, 3);
		Vector3 stopped = Play.Object("Player").transform.position;
		game.Run("wait 1");
		Assert.Equal(stopped, Play.Object("Player").transform.position);
	}

	[Fact]
	public void LookTurnsAndPitchStopsAtItsLimit()
	{
		Commands game = Play.Start();
		game.Run("drag 700 300 1150 300 0.5");
		Transform player = Play.Object("Player").transform;
		Assert.Equal(45f, player.eulerAngles.y, 2);
		// A downward drag pitches the view to 320, which equals -40°, and lowers the camera below
		// 0.6 locally. A second drag stops at 290, which spoty reads back as -70.
		game.Run("drag 700 100 700 500 0.5");
		Assert.Equal(320f, player.eulerAngles.x, 2);
		Assert.True(Play.Object("PlayerCamera").transform.localPosition.y < 0.6f);
		game.Run("drag 700 100 700 500 0.5");
		Assert.Equal(290f, player.eulerAngles.x, 2);
		game.Run("wait 0");
		Assert.Equal(-70f, player.GetComponent<ViewController>().spoty);
	}

	[Fact]
	public void FixedJoystickGivesDirectionWhileDraggedAndResetsOnRelease()
	{
		Play.Start();
		MoveJoystick joystick = Play.Get<MoveJoystick>("Joystick");
		RectTransform knob = (RectTransform)Play.Object("JoystickKnob").transform;
		// Touches go straight to Host here. A move 50 pixels right of the touch start reads as 0.5
		// on x and puts the knob at 33.33, and ending the touch sets both back to zero.
		Host.SetTouches(new Touch { phase = TouchPhase.Began, position = new Vector2(180, 160) });
		Host.Step(0.02f);
		Host.SetTouches(new Touch { phase = TouchPhase.Moved, position = new Vector2(230, 160) });
		Host.Step(0.02f);
		Assert.Equal(0.5f, joystick.InputDirection.x, 2);
		Assert.Equal(0f, joystick.InputDirection.z, 2);
		Assert.Equal(33.33f, knob.anchoredPosition.x, 1);
		Host.SetTouches(new Touch { phase = TouchPhase.Ended, position = new Vector2(230, 160) });
		Host.Step(0.02f);
		Assert.Equal(Vector3.zero, joystick.InputDirection);
		Assert.Equal(Vector2.zero, knob.anchoredPosition);
	}

	[Fact]
	public void CrosshairShowsTheLabelAndActionButtonInReachAndHidesThemAway()
	{
		Commands game = Play.Start();
		// Facing the cupboard within reach shows its label and the action button. A quick turn
		// shows the door's label instead, and turning farther hides both the label and the button.
		game.Run("wait 0.1");
		Assert.True(Play.Object("cupboard/label").activeSelf);
		Assert.True(Play.Object("ActionButton").activeSelf);
		game.Run("drag 660 300 1260 300 0.06");
		Assert.False(Play.Object("cupboard/label").activeSelf);
		Assert.True(Play.Object("door_train_enter/label").activeSelf);
		game.Run("drag 700 300 1150 300 0.5");
		Assert.False(Play.Object("door_train_enter/label").activeSelf);
		Assert.False(Play.Object("ActionButton").activeSelf);
	}
}
