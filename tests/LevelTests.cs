/*
 * Walks the level's trigger chain, waits out its timed events and checks the HUD tools, all
 * through the same command strings.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The level's triggers, what runs by itself and the HUD tools.</summary>
public class LevelTests
{
	/// <summary>
	/// One second of backward walking on the left half, then 0.1 s for the trigger just reached to
	/// act; the chain test calls this repeatedly and checks a new effect after each call.
	/// </summary>
	static void Back(Commands game)
	{
		game.Run("drag 300 300 300 200 1");
		game.Run("wait 0.1");
	}

	[Fact]
	public void TriggersOfTheLevelInARow()
	{
		Commands game = Play.Start();
		AudioSource music = Play.Get<AudioSource>("Music");
		Back(game);
		// The first trigger turns on the background music, which after 8 s plays music_train at
		// volume 0.35.
		Assert.True(Play.Get<bg_sounds>("bg_sounds").active_music);
		game.Run("wait 8");
		Assert.Equal("music_train", music.clip.name);
		Assert.Equal(0.35f, music.volume);

		Back(game);
		// The next trigger closes the ghost door, shows the ghost and removes the blocking cube;
		// 0.04 s later the camera points exactly at the ghost.
		Assert.Equal("door_train_ghost_close", Play.Get<Animator>("door_train_ghost").state);
		Assert.Equal("text 12", Play.Get<TextMesh>("ghost_desc").text);
		Assert.True(Play.Object("ghost_train").activeSelf);
		Assert.Null(Play.Object("cube_close_door_train"));
		Transform cam = Play.Object("PlayerCamera").transform, ghost = Play.Object("ghost_train").transform;
		game.Run("wait 0.04");
		Assert.Equal(Quaternion.LookRotation(ghost.position - cam.position).eulerAngles, cam.eulerAngles);
		// A sideways drag makes the ghost disappear. The music volume is 0.35 after 3 s, and then
		// the opposite drag follows.
		game.Run("drag 300 300 400 300 1.5");
		Assert.Null(Play.Object("ghost_train"));
		game.Run("wait 3");
		Assert.Equal(0.35f, music.volume);
		game.Run("drag 300 300 200 300 1.5");

		Back(game);
		// Successive triggers switch load_lv_train on and then off, and then the who_player flag
		// on and then off.
		Assert.True(Play.Object("load_lv_train").activeSelf);
		Back(game);
		Assert.False(Play.Object("load_lv_train").activeSelf);
		Back(game);
		Assert.True(Play.Get<who_player>("who_player").is_this_player);
		Back(game);
		Assert.False(Play.Get<who_player>("who_player").is_this_player);
		Back(game);
		Back(game);
		// Two more steps leave the player at height 101.678, checked to three places.
		Assert.Equal(101.678f, Play.Object("Player").transform.position.y, 3);
	}

	[Fact]
	public void TrainGhostShowsEveryNinetySecondsAtOneOfItsSpots()
	{
		Commands game = Play.Start();
		ghost_train_shalit ghost = Play.Get<ghost_train_shalit>("ghost_shalit");
		// The ghost is still hidden at 90 s. By 90.1 s it is visible with its sound at one of the
		// listed x spots, and it is hidden again 5 s later.
		game.Run("wait 90");
		Assert.False(ghost.Ghost.enabled);
		game.Run("wait 0.1");
		Assert.True(ghost.Ghost.enabled && ghost.Sound.enabled);
		float[] spots = { 8.06665f, 14.421f, 29.369f, 45.762f, 58.461f, 87.445f, 81.082f, 73.365f, 51.348f, 40.525f, 33.179f };
		Assert.Contains(ghost.transform.localPosition.x, spots);
		game.Run("wait 5");
		Assert.False(ghost.Ghost.enabled);
	}

	[Fact]
	public void BoxFootstepsAndSignRunByThemselves()
	{
		Commands game = Play.Start();
		// After 0.04 s the box stands at one of the listed spots and its placing component is
		// gone.
		game.Run("wait 0.04");
		float[] spots = { -135.0463f, -132.842f, -65.161f, -60.83f, -68.5f };
		Assert.Contains(Play.Object("shkatulka").transform.localPosition.x, spots);
		Assert.Null(Play.Get<shkatulka_position>("shkatulka"));

		AudioSource steps = Play.Get<AudioSource>("Steps");
		Assert.Null(steps.oneShot);
		// Walking plays a clip whose name starts with "step_", and standing still for a second
		// plays none.
		game.Run("drag 300 300 300 400 1");
		Assert.StartsWith("step_", steps.oneShot.name);
		steps.oneShot = null;
		game.Run("wait 1");
		Assert.Null(steps.oneShot);

		Transform sign = Play.Object("sign").transform, cam = Play.Object("PlayerCamera").transform;
		// The sign faces away from the camera: its forward vector matches the camera-to-sign
		// direction in x and z.
		Vector3 away = (sign.position - cam.position).normalized;
		Assert.Equal(away.x, sign.forward.x, 3);
		Assert.Equal(away.z, sign.forward.z, 3);
	}

	[Fact]
	public void HudToolsShowTheFrameRateAndTheLog()
	{
		Commands game = Play.Start();
		game.Run("wait 2");
		// After 2 s an on-screen label reads 20.0 ms (50 fps).
		Assert.Contains("20.0 ms (50 fps)", GUI.labels);

		Text log = Play.Get<Text>("Log");
		// Add and AddFormat each append a newline and then their text, which gives "\na\n1-2";
		// Format replaces the whole text and Clear empties it.
		Log.Add("a");
		Log.AddFormat("{0}-{1}", 1, 2);
		Assert.Equal("\na\n1-2", log.text);
		Log.Format("x{0}", 3);
		Assert.Equal("x3", log.text);
		Log.Clear();
		Assert.Equal("", log.text);
	}
}
