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

	public static T Get<T>(string name) { return Commands.Find(name).GetComponent<T>(); }
	public static GameObject Object(string name) { return Commands.Find(name); }
}
