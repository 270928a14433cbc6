/*
 * Lets any code write to one on-screen Text through static methods. The Text is cached in Awake,
 * so calls made before then find no Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Log : MonoBehaviour {

	static Text text;

	void Awake () {
		text = GetComponent<Text> ();
	}

	public static void Add(string s) {
		text.text += "\n"+s;
	}

	/// <summary>
	/// Format replaces the whole text, while Add and AddFormat append on a new line.
	/// </summary>
	public static void Format (string format, params object[] args) {
		text.text = string.Format (format, args);
	}

	public static void AddFormat (string format, params object[] args) {
		text.text += "\n" + string.Format (format, args);
	}

	public static void Clear() {
		text.text = string.Empty;
	}

}
