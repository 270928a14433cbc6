// The console host's commands: wait, drag, tap and show, one a line, as the README describes them.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class Commands
{
	public const float Step = 0.02f;
	readonly TextWriter output;
	/// <summary>The finger that the last drag left down, if any.</summary>
	Vector2? held;

	Commands(TextWriter output) { this.output = output; }

	/// <summary>Stores what the settings menu would have stored, then loads scene 0.</summary>
	public static Commands Start(int language, TextWriter output)
	{
		Console.SetOut(output);
		Host.Reset();
		Host.SetScreen(1280, 720);
		PlayerPrefs.SetInt("language", language);
		PlayerPrefs.SetFloat("Speed_Views", 1f);
		Host.RegisterScene(0, Level.Build);
		Host.LoadScene(0);
		return new Commands(output);
	}

	public void Run(string line)
	{
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return;
		float[] n = w.Skip(1).Select(s => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : float.NaN).ToArray();
		if (w[0] == "wait" && n.Length == 1 && !float.IsNaN(n[0])) Wait(n[0]);
		else if (w[0] == "drag" && n.Length == 5 && !n.Any(float.IsNaN)) Drag(new Vector2(n[0], n[1]), new Vector2(n[2], n[3]), n[4]);
		else if (w[0] == "tap" && w.Length == 2) Tap(w[1]);
		else if (w[0] == "show" && w.Length == 2) Show(w[1]);
		else output.WriteLine("cannot do: " + line);
	}

	public void Wait(float seconds)
	{
		Lift();
		for (int i = (int)Math.Round(seconds / Step); i > 0; i--) Host.Step(Step);
	}

	/// <summary>
	/// One finger: down at a, moved to b over 0.2 s and held there until the seconds pass, less the one
	/// frame in which the next wait, drag or tap lifts it; until then it stays down.
	/// </summary>
	public void Drag(Vector2 a, Vector2 b, float seconds)
	{
		Lift();
		int frames = Math.Max(3, (int)Math.Round(seconds / Step)), moving = Math.Min(10, frames - 2);
		Vector2 last = a;
		for (int i = 0; i < frames - 1; i++)
		{
			Vector2 at = i == 0 ? a : i <= moving ? a + (b - a) * ((float)i / moving) : b;
			TouchPhase phase = i == 0 ? TouchPhase.Began : i <= moving ? TouchPhase.Moved : TouchPhase.Stationary;
			Host.SetTouches(new Touch { fingerId = 0, position = at, deltaPosition = at - last, phase = phase });
			last = at;
			Host.Step(Step);
		}
		Host.SetTouches(new Touch { fingerId = 0, position = b, phase = TouchPhase.Stationary });
		held = b;
	}

	void Lift()
	{
		if (held == null) return;
		Host.SetTouches(new Touch { fingerId = 0, position = held.Value, phase = TouchPhase.Ended });
		held = null;
		Host.Step(Step);
		Host.SetTouches();
	}

	/// <summary>An object by name, or by a path from a named object such as "cupboard/label".</summary>
	public static GameObject Find(string path)
	{
		string[] parts = path.Split('/', 2);
		GameObject go = Host.Find(parts[0]);
		Transform t = go == null || parts.Length == 1 ? go?.transform : go.transform.Find(parts[1]);
		return t == null ? null : t.gameObject;
	}

	public void Tap(string name)
	{
		GameObject go = Find(name);
		Button button = go == null ? null : go.GetComponent<Button>();
		if (button == null) output.WriteLine("no button " + name);
		else if (!go.activeInHierarchy || !button.enabled) output.WriteLine(name + " is not showing");
		else if (!button.interactable) output.WriteLine(name + " is not interactable");
		else
		{
			Lift();
			button.onClick.Invoke();
			Host.Step(Step);
		}
	}

	public void Show(string name)
	{
		GameObject go = Find(name);
		if (go == null) { output.WriteLine("nothing named " + name); return; }
		output.WriteLine(Describe(go));
	}

	/// <summary>What the screen shows of an object, one line.</summary>
	public static string Describe(GameObject go)
	{
		string s = go.name + ": " + (go.activeInHierarchy ? "shown" : "hidden");
		s += go.transform is RectTransform rt ? ", at " + rt.anchoredPosition : ", position " + go.transform.position;
		s += ", rotation " + go.transform.eulerAngles;
		foreach (Component c in go.GetComponents<Component>())
		{
			if (c is Text t) s += ", text \"" + t.text + "\"" + (t.fontStyle == FontStyle.Bold ? " bold" : "");
			else if (c is TextMesh tm) s += ", text \"" + tm.text + "\"";
			else if (c is Light l) s += ", light " + (l.enabled ? "on" : "off") + " intensity " + l.intensity + " range " + l.range;
			else if (c is Animator a) s += ", animator " + (a.state ?? "-");
			else if (c is Animation an) s += ", animation " + (an.isPlaying ? an.played ?? "playing" : "-");
			else if (c is AudioSource au) s += ", audio " + (au.clip == null ? "-" : au.clip.name) + (au.isPlaying ? " playing" : "") + " volume " + au.volume.ToString("0.##", CultureInfo.InvariantCulture) + (au.oneShot == null ? "" : " one-shot " + au.oneShot.name);
			else if (c is Image i) s += ", colour " + i.color;
			else if (c is Button b) s += ", button " + (b.interactable ? "interactable" : "not interactable");
			else if (c is Renderer r) s += ", renderer " + (r.enabled ? "on" : "off") + (r.material == null ? "" : " material " + r.material.name);
			else if (c is Camera cam) s += ", camera " + (cam.enabled ? "on" : "off");
			else if (c is Collider col) s += ", collider " + (col.enabled ? "on" : "off");
			else if (c is NavMeshAgent ag) s += ", agent " + (ag.isStopped ? "stopped" : "walking") + " speed " + ag.speed;
		}
		if (go.GetComponent<FPS>() != null) s += ", label \"" + string.Join(" ", GUI.labels) + "\"";
		return s;
	}
}
