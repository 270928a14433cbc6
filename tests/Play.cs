using System.IO;
using UnityEngine;

/// <summary>The example's scene and commands, as the console host runs them.</summary>
public static class Play
{
	public static StringWriter Output;

	public static Commands Start(int language = 0)
	{
		Output = new StringWriter();
		return Commands.Start(language, Output);
	}

	/// <summary>Turns the view to a yaw and pitch (positive looks down) with drags on the right half.</summary>
	public static void Turn(this Commands game, float yaw, float pitch)
	{
		ViewController view = Get<ViewController>("Player");
		for (float left = yaw - view.spot; System.Math.Abs(left) > 0.01f; left = yaw - view.spot)
		{
			game.Run(string.Format("drag 660 360 {0} 360 0.3", 660 + 10 * System.Math.Clamp(left, -60, 60)));
			game.Run("wait 0");
		}
		if (System.Math.Abs(pitch - view.spoty) > 0.01f) game.Run(string.Format("drag 960 360 960 {0} 0.3", 360 - 10 * (pitch - view.spoty)));
		game.Run("wait 0.04");
	}

	public static InventoryControl Items() { return Get<InventoryControl>("Inventory"); }

	public static T Get<T>(string name) { return Commands.Find(name).GetComponent<T>(); }
	public static GameObject Object(string name) { return Commands.Find(name); }
}
