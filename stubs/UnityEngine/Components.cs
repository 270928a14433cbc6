// Engine stand-in: time, input, screen, preferences, logging and the components whose state Unity
// would render or play (Animator, Animation, AudioSource, Light, Renderer, TextMesh, GUI). Here they
// only keep that state for the host to show; nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Touch[] touches { get; internal set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1280;
		public static int height { get; internal set; } = 720;
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static float GetFloat(string key) { return values.TryGetValue(key, out object v) && v is float f ? f : 0f; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Gizmos
	{
		public static void DrawSphere(Vector3 center, float radius) { }
	}

	public static class Handheld
	{
		/// <summary>How many times the game asked to vibrate.</summary>
		public static int vibrations;
		public static void Vibrate() { vibrations++; }
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

	public class GUIStyleState { public Color textColor; }

	public class GUIStyle
	{
		public TextAnchor alignment;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI
	{
		/// <summary>The labels drawn this frame.</summary>
		public static readonly List<string> labels = new List<string>();
		public static void Label(Rect position, string text, GUIStyle style) { labels.Add(text); }
	}

	public class Animator : Behaviour
	{
		/// <summary>The state last played; Rebind clears it.</summary>
		public string state;
		public void Play(string stateName) { state = stateName; }
		public void Rebind() { state = null; }
	}

	public class Animation : Behaviour
	{
		public bool isPlaying;
		/// <summary>The clip last played by name.</summary>
		public string played;
		public bool Play() { isPlaying = true; return true; }
		public bool Play(string clipName) { played = clipName; return Play(); }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		float level = 1f;
		public AudioClip clip;
		public bool loop;
		public bool isPlaying;
		/// <summary>The clip last played by PlayOneShot.</summary>
		public AudioClip oneShot;
		public float volume { get { return level; } set { level = Math.Clamp(value, 0f, 1f); } }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip, float volumeScale) { oneShot = clip; }
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
		public float range = 10f;
	}

	public class Material : Object { }

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class SpriteRenderer : Renderer { }

	public class TextMesh : Component
	{
		public string text = "";
	}
}
