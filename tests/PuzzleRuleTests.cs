/*
 * Builds the lever panel on new objects and checks the number it computes as levers are pulled.
 * The assembly attribute makes tests run one at a time, since they share Host and Play's static
 * state.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The lever panel's arithmetic, on objects made here.</summary>
public class PuzzleRuleTests
{
	static shit Panel()
	{
		// Resets Host, sets every field the panel uses, and then steps once before any lever is
		// pulled.
		Host.Reset();
		GameObject go = new GameObject("main_shit_view");
		shit panel = go.AddComponent<shit>();
		panel.Strelka = new GameObject("Strelka");
		panel.b_01_a = new GameObject("b_01");
		panel.b_02_a = new GameObject("b_02");
		panel.b_03_a = new GameObject("b_03");
		panel.b_04_a = new GameObject("b_04");
		panel.b_05_a = new GameObject("b_05");
		panel.fonMusic = go.AddComponent<AudioSource>();
		panel.claky = new[] { new AudioClip() };
		Host.Step(0.02f);
		return panel;
	}

	static void Pull(shit panel, params string[] levers)
	{
		// The message is named "SendMessage" and carries the lever's name.
		foreach (string lever in levers) panel.gameObject.SendMessage("SendMessage", lever);
	}

	[Fact]
	public void LeverSignsSwapOutsideOneToNinetyNine()
	{
		shit panel = Panel();
		// b_02 alone gives 19 and leaves that lever at 0 on x. b_05 alone gives -61, and pulling
		// b_02 after it adds 30.
		Pull(panel, "b_02");
		Assert.Equal(19f, panel.number);
		Assert.Equal(0f, panel.b_02_a.transform.eulerAngles.x, 3);

		panel = Panel();
		Pull(panel, "b_05");
		Assert.Equal(-61f, panel.number);
		Pull(panel, "b_02");
		Assert.Equal(-31f, panel.number);
	}

	[Fact]
	public void AllLeversOffGivesNinetyNine()
	{
		shit panel = Panel();
		// b_05 pulled twice, with b_01 in between, gives 99.
		Pull(panel, "b_05", "b_01", "b_05");
		Assert.Equal(99f, panel.number);
	}
}
