/*
 * The tests start a game with Play.Start, advance it with "wait" or Host.Step, and check the
 * flashlight, the creatures and the lives kept on the UIControl of the UI object. Where a
 * creature's behaviour depends on random numbers, UnityEngine.Random.InitState fixes the seed
 * before the game starts, so the asserted states and timings hold only for those seeds. Several
 * tests start a second game part-way through and place the player or a creature by hand, to reach
 * a catch or a sighting without walking there.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

/// <summary>The flashlight, the spider, the creatures, death, continuing and ads.</summary>
public class DangerTests
{
	/// <summary>
	/// The UIControl on the object named UI holds live, the count of lives, and light_time, which
	/// the tests read and set directly.
	/// </summary>
	static UIControl Ui() { return Play.Get<UIControl>("UI"); }

	/// <summary>
	/// The waits add up to the bands: 10 s gives intensity 0.7 and range 10, 16 s gives 0.4 and 8,
	/// by 35 s the lamp is off with range 7, and after 55.5 s light_time is at least 61. Colors are
	/// compared through ToString, so the expected values must print exactly as the tint does.
	/// </summary>
	[Fact]
	public void FlashlightDrainsRefillsAndFollowsItsBands()
	{
		Commands game = Play.Start();
		Light lamp = Play.Get<Light>("Flashlight"), view = Play.Get<Light>("ViewLight");
		Image tint = Play.Get<Image>("LightButton");
		game.Run("tap LightButton");
		Assert.True(lamp.enabled);
		Assert.StartsWith("click", Play.Get<AudioSource>("UI").oneShot.name);
		game.Run("wait 10");
		Assert.Equal((0.7f, 10f), (lamp.intensity, view.range));
		Assert.Equal(new Color(1, 142f / 255, 0, 0.5f).ToString(), tint.color.ToString());
		game.Run("wait 6");
		Assert.Equal((0.4f, 8f), (lamp.intensity, view.range));
		Assert.Equal(new Color(255, 0, 0, 0.5f).ToString(), tint.color.ToString());
		game.Run("wait 19");
		Assert.False(lamp.enabled);
		Assert.Equal(7f, view.range);
		game.Run("wait 20.5");
		Assert.True(Ui().light_time >= 61);
		Assert.Equal(new Color(255, 255, 255, 0.5f).ToString(), tint.color.ToString());
		game.Run("tap LightButton");
		Assert.Equal((1f, 12f), (lamp.intensity, view.range));
		game.Run("tap LightButton");
		Assert.False(lamp.enabled);
	}

	/// <summary>
	/// The spider's time is taken as the first output line that parses as a number of at least 300,
	/// and First throws when no such line was written.
	/// </summary>
	static float SpiderTime()
	{
		return Play.Output.ToString().Split('\n').Select(l => float.TryParse(l, out float f) ? f : -1).First(f => f >= 300);
	}

	/// <summary>
	/// The spider is due at 660, so with a printed time of 420 the window is 240: after 239 s it is
	/// still inactive and after 1.1 s more it is active. Lighting the lamp while it hangs costs a
	/// life, 5 to 4, and shows the death screen.
	/// </summary>
	[Fact]
	public void SpiderComesInItsWindowAndCatchesOnlyInTheLight()
	{
		Commands game = Play.Start();
		game.Run("wait 0.1");
		float window = 660 - SpiderTime();
		game.Run("wait " + (window - 1));
		Assert.False(Play.Object("spider").activeSelf);
		game.Run("wait 1.1");
		Transform spider = Play.Object("spider").transform;
		Assert.True(spider.gameObject.activeSelf);
		float top = spider.position.y;
		game.Run("wait 8");
		Assert.True(spider.position.y < top - 3.9f);
		Assert.Equal(5, Ui().live);
		game.Run("tap LightButton");
		Assert.Equal(4, Ui().live);
		Assert.True(Play.Object("DeathScreen").activeSelf);
		Assert.False(Play.Get<Light>("Flashlight").enabled);
		Assert.False(Play.Get<spider>("spider").enabled);
	}

	/// <summary>
	/// With seed 3 the creature may end its patrol either hidden at a window or idle, so both
	/// branches are checked. In the second game the player is put 3 units ahead of it and 0.08
	/// lower, and up to 20 steps of 0.02 s (0.4 s) are allowed for it to start hunting.
	/// </summary>
	[Fact]
	public void Scp173PatrolsSightsChasesAndOpensDoorsWhenHunting()
	{
		UnityEngine.Random.InitState(3);
		Commands game = Play.Start();
		scp_173 scp = Play.Get<scp_173>("scp_173");
		NavMeshAgent agent = scp.GetComponent<NavMeshAgent>();
		game.Run("wait 6");
		Assert.Equal(scp.target2.position, agent.destination);
		game.Run("wait 19.1");
		Assert.False(scp.search);
		if (scp.hiden)
		{
			Assert.Equal("Window_See", scp.GetComponent<Animator>().state);
			Assert.False(agent.enabled);
			Assert.True(scp.hide.GetComponent<Collider>().enabled);
		}
		else
		{
			Assert.Equal("Indle", scp.GetComponent<Animator>().state);
			Assert.True(agent.isStopped);
			game.Run("wait 5");
			Assert.True(scp.search);
			Assert.False(agent.isStopped);
		}

		game = Play.Start();
		scp = Play.Get<scp_173>("scp_173");
		Transform player = Play.Object("Player").transform;
		game.Run("wait 0.1");
		player.position = scp.transform.position + scp.transform.forward * 3 - new Vector3(0, 0.08f, 0);
		for (int i = 0; i < 20 && !scp.search_p; i++) Host.Step(0.02f);
		Assert.True(scp.search_p);
		Assert.Equal("Walking_Attack", scp.GetComponent<Animator>().state);
		player.position = Level.Spawn;
		game.Run("wait 5.2");
		Assert.False(scp.search_p);
		Assert.Equal("Walking", scp.GetComponent<Animator>().state);
		Assert.False(scp.hide.GetComponent<Collider>().enabled);

		// After killed the creature is set 5 units from the spawn along angle 210 and 0.6 up,
		// where within 1.5 s it opens door_106 and disables the door's NavMeshObstacle.
		scp.killed();
		Vector3 way = Quaternion.Euler(0, 210, 0) * Vector3.forward;
		scp.transform.position = Level.Spawn + new Vector3(0, 0.6f, 0) + way * 5;
		game.Run("wait 1.5");
		Assert.Equal("train_open_door", Play.Get<Animator>("door_106").state);
		Assert.False(Play.Get<NavMeshObstacle>("door_106").enabled);
	}

	/// <summary>
	/// After 6 s the agent heads for target2, after another 9.1 s it has stopped idle, and 5 s
	/// later it walks and searches again.
	/// </summary>
	[Fact]
	public void LestnicaSearchesIdlesAndSwitchesWaypoints()
	{
		Commands game = Play.Start();
		scp_lestnica scp = Play.Get<scp_lestnica>("scp_lestnica");
		NavMeshAgent agent = scp.GetComponent<NavMeshAgent>();
		game.Run("wait 6");
		Assert.Equal(scp.target2.position, agent.destination);
		game.Run("wait 9.1");
		Assert.False(scp.search);
		Assert.True(agent.isStopped);
		Assert.Equal("Indle", scp.GetComponent<Animator>().state);
		game.Run("wait 5");
		Assert.True(scp.search);
		Assert.False(agent.isStopped);
		Assert.Equal("Walking", scp.GetComponent<Animator>().state);

		// Raising the creature by 3 units is enough for it to move past z 100.5 within one second.
		game = Play.Start();
		Play.Object("scp_lestnica").transform.position += new Vector3(0, 3, 0);
		game.Run("wait 1");
		Assert.True(Play.Object("scp_lestnica").transform.position.z > 100.5f);
	}

	/// <summary>
	/// With seed 1 currentPoint is 3 after one second, and after 35 s SPC_ALL sits at one of the
	/// six listed heights.
	/// </summary>
	[Fact]
	public void ScpAWalksItsPathChangesFloorsAndPausesWhenSeen()
	{
		UnityEngine.Random.InitState(1);
		Commands game = Play.Start();
		scp_a scp = Play.Get<scp_a>("scp_a");
		game.Run("wait 1");
		Assert.Equal(3, scp.currentPoint);
		game.Run("wait 8");
		Assert.True(scp.currentPoint <= 17);
		game.Run("wait 26");
		Assert.Contains(Play.Object("SPC_ALL").transform.position.y, new[] { 104.14f, 90.27f, 76.57f, 59.15f, 45.6f, 28.1f });

		// A player 2.5 units beside the creature disables its script within 0.04 s, and it is
		// enabled again within 7 s.
		game = Play.Start();
		scp = Play.Get<scp_a>("scp_a");
		Play.Object("Player").transform.position = scp.transform.position + new Vector3(2.5f, 0.5f, 0);
		game.Run("wait 0.04");
		Assert.False(scp.enabled);
		game.Run("wait 7");
		Assert.True(scp.enabled);
	}

	/// <summary>
	/// Placing the player 0.5 above scp_a and waiting 0.04 s is enough for a catch, as the asserts
	/// in the callers show.
	/// </summary>
	static void CaughtByScpA(Commands game)
	{
		Play.Object("Player").transform.position = Play.Object("scp_a").transform.position + new Vector3(0, 0.5f, 0);
		game.Run("wait 0.04");
	}

	/// <summary>
	/// A catch takes lives from 5 to 4, shows "(4)" and the death screen, hides the inventory
	/// button and counts one vibration. Continue puts the player back at Level.Spawn and writes the
	/// no-ad-network line exactly once, and the two drags prove movement works again by carrying
	/// the player more than 1.5 units away. With live set to 1, the next catch leaves 0, so only
	/// the menu button is offered.
	/// </summary>
	[Fact]
	public void CatchesCostALifeAndContinueLastsWhileOneRemains()
	{
		Commands game = Play.Start();
		game.Run("wait 0.1");
		CaughtByScpA(game);
		Assert.Equal(4, Ui().live);
		Assert.Equal("(4)", Play.Get<Text>("Lives").text);
		Assert.True(Play.Object("DeathScreen").activeSelf);
		Assert.True(Play.Object("ContinueButton").activeSelf);
		Assert.False(Play.Get<MoveController>("Player").enabled);
		Assert.False(Play.Object("InventoryButton").activeSelf);
		Assert.Equal(1, Handheld.vibrations);

		game.Run("tap ContinueButton");
		Assert.False(Play.Object("DeathScreen").activeSelf);
		Assert.Equal(Level.Spawn, Play.Object("Player").transform.position);
		Assert.Single(Play.Output.ToString().Split('\n'), l => l == "No ad network: the ad was not loaded");
		game.Run("drag 700 300 1150 300 0.5");
		game.Run("drag 300 300 300 400 1");
		Assert.True(Vector3.Distance(Play.Object("Player").transform.position, Level.Spawn) > 1.5f);
		Ui().live = 1;
		CaughtByScpA(game);
		Assert.Equal("(0)", Play.Get<Text>("Lives").text);
		Assert.True(Play.Object("MenuButton").activeSelf);
		Assert.False(Play.Object("ContinueButton").activeSelf);
	}

	/// <summary>
	/// The levers are tapped in the order b_04, b_01, b_05 inside the view before it is left.
	/// Moving the player away and back with 0.04 s waits does not cost a second life, since live
	/// stays 4. Continue then restarts at the train checkpoint with both trigger cubes gone, and
	/// the creature is not hunting 3 s later.
	/// </summary>
	[Fact]
	public void ContinueAtTheTrainCheckpointAndAfterAReload()
	{
		Commands game = Play.Start();
		game.Turn(0, -30);
		game.Run("tap ActionButton");
		foreach (string lever in new[] { "b_04", "b_01", "b_05" }) game.Run("tap " + lever);
		game.Run("wait 0.04");
		game.Run("tap ActionButton");
		scp_173 scp = Play.Get<scp_173>("scp_173");
		Play.Object("Player").transform.position = scp.transform.position + scp.transform.forward * 3 - new Vector3(0, 0.08f, 0);
		game.Run("wait 2");
		Assert.Equal(4, Ui().live);
		Vector3 caught = Play.Object("Player").transform.position;
		Play.Object("Player").transform.position = Level.Spawn;
		game.Run("wait 0.04");
		Play.Object("Player").transform.position = caught;
		game.Run("wait 0.04");
		Assert.Equal(4, Ui().live);
		game.Run("tap ContinueButton");
		game.Run("wait 0.04");
		Assert.Equal(new Vector3(204.28f, 120.004f, 144.81f), Play.Object("Player").transform.position);
		Assert.True(Play.Object("load_lv_train").activeSelf);
		Assert.Null(Play.Object("cube_record_train_01"));
		Assert.Null(Play.Object("cube_close_door_train"));
		game.Run("wait 3");
		Assert.Equal(4, Ui().live);
		Assert.False(scp.search_p);

		// A catch followed by the menu button restores 5 lives and clears ghost_go, and the player
		// again starts at the train checkpoint.
		CaughtByScpA(game);
		game.Run("tap MenuButton");
		Assert.False(Play.Object("DeathScreen").activeSelf);
		Assert.Equal(5, Ui().live);
		Assert.False(Object.FindObjectOfType<door_train_lock_2>().ghost_go);
		game.Run("wait 0.04");
		Assert.Equal(new Vector3(204.28f, 120.004f, 144.81f), Play.Object("Player").transform.position);
		Assert.Null(Play.Object("cube_close_door_train"));
		Assert.True(Play.Object("load_lv_train").activeSelf);
	}
}
