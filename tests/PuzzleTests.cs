/*
 * Each test turns the player with Play.Turn to face an object and opens it with the action button.
 * It then taps the object's parts by name and checks animator states, inventory items, saved prefs
 * and console output.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The pictures and the puzzles, through the scene.</summary>
public class PuzzleTests
{
	[Fact]
	public void LeversAtTwentyNineOpenTheDoor()
	{
		Commands game = Play.Start();
		// Facing the lever panel, b_04 alone sets the needle to 300. Adding b_01 and b_05 opens
		// the ghost door, lights the train, changes the texts and sets UI con and the Save_game
		// pref. It also removes the panel component from the needle and leaves the needle at 339.
		game.Turn(0, -30);
		game.Run("tap ActionButton");
		game.Run("tap b_04");
		Transform needle = Play.Object("Strelka").transform;
		game.Run("wait 0.04");
		Assert.Equal(300f, needle.eulerAngles.x, 2);
		game.Run("tap b_01");
		game.Run("tap b_05");
		game.Run("wait 0.04");
		Assert.Equal("door_train_ghost_open", Play.Get<Animator>("door_train_ghost").state);
		Assert.Equal("light_on", Play.Get<Animator>("train_light").state);
		Assert.Equal("text 13", Play.Get<TextMesh>("door_text").text);
		Assert.Equal("text 17", Play.Get<Text>("MenuButton/label").text);
		Assert.Equal("text 18", Play.Get<Text>("ContinueButton/label").text);
		Assert.Equal(1, Play.Get<UIControl>("UI").con);
		Assert.Equal(1, PlayerPrefs.GetInt("Save_game"));
		Assert.Null(Play.Get<shit>("Strelka"));
		Assert.Equal(339f, needle.eulerAngles.x, 2);
	}

	[Fact]
	public void SlidingTilesSolvedGiveTheRewardAndBackLeavesUnsolved()
	{
		Commands game = Play.Start();
		game.Turn(90, 30);
		game.Run("tap ActionButton");
		// Backing out unsolved leaves tile three at (100, 0) and gives no key.
		game.Run("tap CasketBack");
		Assert.False(Play.Object("CasketView").activeSelf);
		Assert.Equal(new Vector2(100, 0), Play.Get<RectTransform>("three").anchoredPosition);
		Assert.False(Play.Items().IsContainItem(ItemTypes.InventoryItemType.train_key_105));

		game.Run("tap ActionButton");
		// On reopening, tapping three slides it up to (100, 100) and six completes the puzzle. The
		// view closes, the camera and walking come back, key 105 is given, the ad call prints its
		// message and the casket object is destroyed.
		game.Run("tap three");
		Assert.Equal(new Vector2(100, 100), Play.Get<RectTransform>("three").anchoredPosition);
		game.Run("tap six");
		game.Run("wait 0.04");
		Assert.False(Play.Object("CasketView").activeSelf);
		Assert.True(Play.Get<Camera>("PlayerCamera").enabled);
		Assert.True(Play.Get<MoveController>("Player").enabled);
		Assert.True(Play.Items().IsContainItem(ItemTypes.InventoryItemType.train_key_105));
		Assert.Contains("No ad network", Play.Output.ToString());
		Assert.Null(Play.Object("train_shkatulka"));
	}

	[Fact]
	public void DrawerCodeShowsTheKeyWhichIsTaken()
	{
		Commands game = Play.Start();
		tumba code = Play.Get<tumba>("key_class_room");
		game.Turn(60, 30);
		// Two taps open the drawer code, which starts at position 0 with five zero digits.
		game.Run("tap ActionButton");
		game.Run("tap ActionButton");
		Assert.Equal(0, code.put);
		Assert.Equal(new int[5], code.numbs);
		// Each drawer is faced at 30° times its number minus one, so drawer 3 is at 60° and drawer
		// 1 at 0°. This sequence reveals the key, which is taken at 150°.
		foreach (int drawer in new[] { 3, 2, 1, 1, 2 })
		{
			game.Turn(30 * (drawer - 1), 30);
			game.Run("tap ActionButton");
		}
		Assert.True(Play.Object("key_class_room").activeSelf);
		game.Turn(150, 30);
		game.Run("tap ActionButton");
		Assert.True(Play.Items().IsContainItem(ItemTypes.InventoryItemType.key_school));
		Assert.Null(Play.Object("key_class_room"));
	}

	/// <summary>
	/// Faces the telephone and opens its keypad in the given language.
	/// </summary>
	static Commands Phone(int language)
	{
		Commands game = Play.Start(language);
		game.Turn(30, -30);
		game.Run("tap ActionButton");
		return game;
	}

	/// <summary>
	/// Each digit taps the object named "key" plus that number, so 11 taps key11.
	/// </summary>
	static void Dial(Commands game, params int[] digits)
	{
		foreach (int d in digits) game.Run("tap key" + d);
	}

	[Fact]
	public void TelephoneHintsThenTheCreatureWaitsAndHunts()
	{
		Commands game = Phone(1);
		// Six digits light the sixth lamp, en6. The next digit shows the first hint and hides the
		// back button, and the second hint follows 3 s later.
		Dial(game, 5, 3, 7, 5, 1, 0);
		Assert.Equal("lamp_on", Play.Get<Renderer>("en6").material.name);
		Dial(game, 8);
		Assert.Equal(" ...there is a curbstone in the train...", Play.Get<Text>("PhoneHint").text);
		Assert.False(Play.Object("PhoneBack").activeSelf);
		game.Run("wait 3");
		Assert.Equal(" ... Remember the sequence...", Play.Get<Text>("PhoneHint").text);
		game.Run("wait 20.9");
		scp_173 creature = Play.Get<scp_173>("scp_173");
		// Steps up to 20 frames until the creature starts waiting. The test then checks its spot,
		// its stopped agent, the player's restored controls and the hidden keypad.
		for (int i = 0; i < 20 && !creature.waiting_s; i++) Host.Step(0.02f);
		Assert.True(creature.waiting_s);
		Assert.Equal(new Vector3(76.98f, 4.08f, 1.55f), creature.transform.localPosition);
		Assert.True(creature.GetComponent<UnityEngine.AI.NavMeshAgent>().isStopped);
		Assert.True(Play.Get<MoveController>("Player").enabled);
		Assert.True(Play.Get<PointerController>("Player").enabled);
		Assert.False(Play.Object("PhoneKeypad").activeSelf);
		// The hunt starts between 8.8 s and 9.1 s into the wait: kill is set and the agent heads
		// for the player. 16 s later the lives read (4), the death screen shows and the train door
		// opens.
		game.Run("wait 8.8");
		Assert.False(creature.kill);
		game.Run("wait 0.3");
		Assert.True(creature.kill);
		Assert.False(creature.GetComponent<UnityEngine.AI.NavMeshAgent>().isStopped);
		Assert.Equal(Play.Object("Player").transform.position, creature.GetComponent<UnityEngine.AI.NavMeshAgent>().destination);
		game.Run("wait 16");
		Assert.Equal("(4)", Play.Get<UnityEngine.UI.Text>("Lives").text);
		Assert.True(Play.Object("DeathScreen").activeSelf);
		Assert.Equal("train_open_door", Play.Get<Animator>("door_train_in_02").state);
	}

	[Fact]
	public void TelephoneSecretGivesTheItemAndAWrongDigitStartsOver()
	{
		Commands game = Phone(0);
		// A wrong second digit sends the position back to 0 and leaves lamp en1 off.
		Dial(game, 5, 4);
		Assert.Equal(0, Play.Get<telephone>("Telephone_train").put);
		Assert.Equal("lamp_off", Play.Get<Renderer>("en1").material.name);
		// The full code opens the secret compartment and gives the chalk; leaving the phone
		// destroys the chalk object and makes the ad call.
		Dial(game, 11, 6, 6, 6, 2, 1, 9);
		Assert.Equal("opened", Play.Get<Animator>("phone_secret").state);
		Assert.True(Play.Items().IsContainItem(ItemTypes.InventoryItemType.chalk));
		game.Run("tap PhoneBack");
		Assert.Null(Play.Object("chalk"));
		Assert.Contains("No ad network", Play.Output.ToString());
	}

	[Fact]
	public void ThreePicturesOpenTheSecretDoor()
	{
		Commands game = Play.Start();
		for (int n = 1; n <= 3; n++)
		{
			// The pictures are at 60°, 90° and 120°. Each pair of taps counts the secret as n/3,
			// disables the picture's collider, plays the horror sound and shows the horror
			// material, and the notice hides 5 s later.
			game.Turn(30 + 30 * n, -30);
			game.Run("tap ActionButton");
			game.Run("tap ActionButton");
			Assert.Equal("Найден секрет " + n + "/3", Play.Get<Text>("SecretNotice").text);
			Assert.False(Play.Get<Collider>("picture_train_0" + n).enabled);
			Assert.Equal("horror", Play.Get<AudioSource>("UI").oneShot.name);
			Assert.Equal("horror", Play.Get<Renderer>("picture_train_0" + n).material.name);
			game.Run("wait 5");
			Assert.False(Play.Object("SecretNotice").activeSelf);
		}
		// After the third picture, the secret door opens with the door_close sound.
		Assert.Equal("train_open_door", Play.Get<Animator>("secret_door").state);
		Assert.Equal("door_close", Play.Get<AudioSource>("secret_door").oneShot.name);
	}

	[Fact]
	public void MazeExitGivesTheItemAndRestoresThePlayer()
	{
		Commands game = Play.Start();
		game.Turn(120, 30);
		game.Run("tap ActionButton");
		// Three seconds of walking reach the maze exit, which gives key 106, makes the ad call and
		// switches the player camera back on.
		game.Run("drag 300 300 300 400 3");
		Assert.True(Play.Items().IsContainItem(ItemTypes.InventoryItemType.train_key_106));
		Assert.Contains("No ad network", Play.Output.ToString());
		Assert.True(Play.Get<Camera>("PlayerCamera").enabled);
		Vector3 exit = Play.Object("Player").transform.position;
		// Walking still moves the player, and a 45° turn ends at 165°, so the exit leaves the
		// player facing 120°.
		game.Run("drag 300 300 300 400 1");
		Assert.NotEqual(exit, Play.Object("Player").transform.position);
		game.Run("drag 700 300 1150 300 0.5");
		Assert.Equal(165f, Play.Object("Player").transform.eulerAngles.y, 2);
		// The maze objects are destroyed and player_lab is hidden.
		Assert.False(Play.Object("player_lab").activeSelf);
		Assert.Null(Play.Object("MazeFloor"));
		Assert.Null(Play.Object("box_zagadga_floor"));
		Assert.Null(Play.Object("maze_exit"));
	}

	[Fact]
	public void LoopTileWalksItsLegsAndUndoesABlockedOne()
	{
		Commands game = Play.Start();
		RectTransform tile = Play.Get<RectTransform>("loop_tile");
		// Step7_1 moves the tile to (0, 100). Step7_2 brings it back to (0, 0) with steps7 at 3,
		// and Step7_4 then moves it to (-150, 0).
		game.Run("tap Step7_1");
		Assert.Equal(new Vector2(0, 100), tile.anchoredPosition);
		game.Run("tap Step7_2");
		game.Run("wait 0.04");
		Assert.Equal(new Vector2(0, 0), tile.anchoredPosition);
		Assert.Equal(3, Play.Get<pyatnashki_game>("loop_tile").steps7);
		game.Run("tap Step7_4");
		Assert.Equal(new Vector2(-150, 0), tile.anchoredPosition);
	}
}
