/*
 * Every test starts a new game with Play.Start and drives it through the returned Commands, where
 * "tap" presses a named object, "wait" advances time and Turn comes before most taps. The asserts
 * then read scene objects by name through Play.Object and Play.Get, and the text gathered in
 * Play.Output. The object a tap acts on depends on the Turn before it, as the asserts after each
 * pair show, so a changed angle or a reordered step meets a different object or finds it in
 * another state.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>What the action button does on the objects of the ring around the spawn (the pictures are in PuzzleTests).</summary>
public class ActionTests
{
	/// <summary>
	/// The first tap comes before any Turn and finds nothing to use: it writes the message to
	/// Play.Output and shows the cupboard's hint.
	/// </summary>
	[Fact]
	public void HeldItemsAreSpentOnTheirObjects()
	{
		Commands game = Play.Start();
		game.Run("wait 0.1");
		game.Run("tap ActionButton");
		Assert.Contains("Net predmeta", Play.Output.ToString());
		Assert.True(Play.Object("cupboard/hint").activeSelf);

		// The seven taps at this angle run before the cupboard is tried again at angle 0, and the
		// key check and the cupboard animation after it rely on them, since the same cupboard only
		// showed its hint at the start.
		game.Turn(20, 0);
		for (int i = 0; i < 7; i++) game.Run("tap ActionButton");
		game.Turn(0, 0);
		game.Run("tap ActionButton");
		Assert.False(Play.Items().IsContainItem(ItemTypes.InventoryItemType.keyRoom));
		Assert.True(Play.Get<Animation>("cupboard").isPlaying);
		game.Turn(90, 0);
		game.Run("tap ActionButton");
		Assert.False(Play.Object("crate").activeSelf);
		game.Turn(180, 30);
		game.Run("tap ActionButton");
		Assert.True(Play.Get<Animation>("chest").isPlaying);
		game.Turn(210, 30);
		game.Run("tap ActionButton");
		Assert.Null(Play.Object("barrel"));
		// One tap here unlocks the train door, sets its activation type to none, writes "Opened
		// Door" and removes train_key_101 from the inventory.
		game.Turn(330, 0);
		game.Run("tap ActionButton");
		trains_doors door = Play.Get<trains_doors>("train_door_01");
		Assert.False(door.locked_now);
		Assert.Equal(ActiveObject.ActivationType.none, door.GetComponent<ActiveObject>().activationType);
		Assert.Contains("Opened Door", Play.Output.ToString());
		Assert.False(Play.Items().IsContainItem(ItemTypes.InventoryItemType.train_key_101));
		// A second tap on the now unlocked door is needed to open it, which shows as the open
		// state on its Animator.
		game.Run("tap ActionButton");
		Assert.Equal("train_open_door", door.GetComponent<Animator>().state);
	}

	/// <summary>
	/// The first door toggles between the open and close states and plays the matching one-shot
	/// sound, while the door at 180 shows its hint and its Animator state stays null.
	/// </summary>
	[Fact]
	public void DoorsOpenAndCloseAndTheBlockedOneShowsItsHint()
	{
		Commands game = Play.Start();
		game.Turn(60, 0);
		game.Run("tap ActionButton");
		Assert.Equal("train_open_door", Play.Get<Animator>("door_train_enter").state);
		Assert.Equal("door_open", Play.Get<AudioSource>("door_train_enter").oneShot.name);
		game.Run("tap ActionButton");
		Assert.Equal("train_close_door", Play.Get<Animator>("door_train_enter").state);
		Assert.Equal("door_close", Play.Get<AudioSource>("door_train_enter").oneShot.name);
		game.Turn(180, 0);
		game.Run("tap ActionButton");
		Assert.True(Play.Object("door_104/hint").activeSelf);
		Assert.Null(Play.Get<Animator>("door_104").state);
	}

	/// <summary>
	/// The put counter on key_class_room traces the drawers: 1 after tumba_03 opens, 2 after the
	/// drawer at angle 30 opens, and back to 0 once tumba_02 closes on the next tap.
	/// </summary>
	[Fact]
	public void DrawersOpenCloseAndEnterDigits()
	{
		Commands game = Play.Start();
		game.Turn(60, 30);
		game.Run("tap ActionButton");
		Assert.Equal("train_open_tumba", Play.Get<Animator>("tumba_03").state);
		Assert.Equal("door_open", Play.Get<AudioSource>("tumba_03").oneShot.name);
		Assert.Equal(1, Play.Get<tumba>("key_class_room").put);
		game.Turn(30, 30);
		game.Run("tap ActionButton");
		Assert.Equal(2, Play.Get<tumba>("key_class_room").put);
		game.Run("tap ActionButton");
		Assert.Equal("train_close_tumba", Play.Get<Animator>("tumba_02").state);
		Assert.Equal(0, Play.Get<tumba>("key_class_room").put);
	}

	/// <summary>
	/// Frozen means MoveController and ViewController on Player and the Camera on PlayerCamera are
	/// all disabled, and false checks that all three are enabled.
	/// </summary>
	static void AssertFrozen(bool frozen)
	{
		Assert.Equal(frozen, !Play.Get<MoveController>("Player").enabled);
		Assert.Equal(frozen, !Play.Get<ViewController>("Player").enabled);
		Assert.Equal(frozen, !Play.Get<Camera>("PlayerCamera").enabled);
	}

	/// <summary>
	/// Each view is entered with a tap on ActionButton and left with a second tap or its own back
	/// button. The ShitView view also moves ActionButton from its anchored position (-4, 1) to (1,
	/// 100) and back.
	/// </summary>
	[Fact]
	public void ViewsAreEnteredAndLeft()
	{
		Commands game = Play.Start();
		game.Turn(0, -30);
		game.Run("tap ActionButton");
		AssertFrozen(true);
		Assert.True(Play.Object("ShitView").activeSelf);
		Assert.False(Play.Object("InventoryButton").activeSelf);
		Assert.Equal(new Vector2(1, 100), Play.Get<RectTransform>("ActionButton").anchoredPosition);
		game.Run("tap ActionButton");
		AssertFrozen(false);
		Assert.False(Play.Object("ShitView").activeSelf);
		Assert.Equal(new Vector2(-4, 1), Play.Get<RectTransform>("ActionButton").anchoredPosition);

		game.Turn(90, 30);
		game.Run("tap ActionButton");
		AssertFrozen(true);
		Assert.True(Play.Object("CasketView").activeSelf);
		Assert.True(Play.Get<Camera>("CasketCamera").enabled);
		game.Run("tap CasketBack");
		AssertFrozen(false);
		Assert.False(Play.Object("CasketView").activeSelf);

		// The phone view additionally enables the telephone script and disables PointerController
		// on Player, and leaving it reverses both.
		game.Turn(30, -30);
		game.Run("tap ActionButton");
		AssertFrozen(true);
		Assert.True(Play.Get<telephone>("Telephone_train").enabled);
		Assert.True(Play.Object("PhoneKeypad").activeSelf);
		Assert.False(Play.Get<PointerController>("Player").enabled);
		game.Run("tap PhoneBack");
		AssertFrozen(false);
		Assert.False(Play.Object("PhoneKeypad").activeSelf);
		Assert.False(Play.Get<telephone>("Telephone_train").enabled);
		Assert.True(Play.Get<PointerController>("Player").enabled);

		game.Turn(120, 30);
		game.Run("tap ActionButton");
		AssertFrozen(true);
		Assert.True(Play.Object("player_lab").activeSelf);
		Assert.True(Play.Object("MazeBack").activeSelf);
		Assert.False(Play.Object("LightButton").activeSelf);
		game.Run("tap MazeBack");
		AssertFrozen(false);
		Assert.False(Play.Object("player_lab").activeSelf);
		Assert.False(Play.Object("MazeBack").activeSelf);
	}

	/// <summary>
	/// The ladder tap plays train_reshotka_01 on Player and turns it to face path_102, compared
	/// through exactly equal Euler angles, and the grate tap at 180 plays train_reshotka_02.
	/// </summary>
	[Fact]
	public void LadderAndGrateTurnThePlayerAndPlayTheClimb()
	{
		Commands game = Play.Start();
		game.Turn(150, -30);
		game.Run("tap ActionButton");
		Transform player = Play.Object("Player").transform;
		Assert.Equal("train_reshotka_01", Play.Get<Animation>("Player").played);
		Assert.Equal(Quaternion.LookRotation(Play.Object("path_102").transform.position - player.position).eulerAngles, player.eulerAngles);
		game.Turn(180, -30);
		game.Run("tap ActionButton");
		Assert.Equal("train_reshotka_02", Play.Get<Animation>("Player").played);
	}
}
