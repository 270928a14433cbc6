// The scene, built in code as Unity would load it from the scene file: the objects, their fields and
// the buttons' wiring that the jobs need, and nothing else.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Level
{
	/// <summary>Where the player stands at the start: checkpoint 0 of UIControl.Continuum.</summary>
	public static readonly Vector3 Spawn = new Vector3(193.16f, 150.18f, 144.72f);

	static GameObject Make(string name, Transform parent, Vector3 local, params Type[] types)
	{
		GameObject go = new GameObject(name, types);
		if (parent != null) go.transform.SetParent(parent, false);
		go.transform.localPosition = local;
		return go;
	}

	/// <summary>A UI object: its position in pixels from its parent's centre, and its size.</summary>
	static GameObject Ui(string name, Transform parent, float x, float y, float w, float h, params Type[] types)
	{
		GameObject go = Make(name, parent, new Vector3(x, y, 0), types.Prepend(typeof(RectTransform)).ToArray());
		((RectTransform)go.transform).sizeDelta = new Vector2(w, h);
		go.layer = 5;
		return go;
	}

	static GameObject UiButton(string name, Transform parent, float x, float y, UnityAction onClick)
	{
		GameObject go = Ui(name, parent, x, y, 120, 120, typeof(Image), typeof(Button));
		go.GetComponent<Button>().onClick.AddListener(onClick);
		return go;
	}

	static GameObject Box(string name, Transform parent, Vector3 local, Vector3 size, bool trigger = false, int layer = 0)
	{
		GameObject go = Make(name, parent, local, typeof(BoxCollider));
		go.GetComponent<BoxCollider>().size = size;
		go.GetComponent<BoxCollider>().isTrigger = trigger;
		go.layer = layer;
		return go;
	}

	/// <summary>An object the crosshair finds: layer 8, tagged, with its hint (child 0) and label (child 1).</summary>
	static GameObject Active(string name, Vector3 position, Vector3 size, params Type[] types)
	{
		GameObject go = Box(name, null, position, size, false, 8);
		go.tag = "ActiveObject";
		foreach (Type t in types.Prepend(typeof(ActiveObject))) go.AddComponent(t);
		Make("hint", go.transform, new Vector3(0, 0.8f, 0), typeof(TextMesh)).SetActive(false);
		Make("label", go.transform, new Vector3(0, 0.6f, 0), typeof(TextMesh)).SetActive(false);
		go.transform.GetChild(1).GetComponent<TextMesh>().text = name;
		return go;
	}

	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	public static void Build()
	{
		language lang = Make("language", null, Vector3.zero, typeof(language)).GetComponent<language>();
		lang.text = Enumerable.Range(0, 19).Select(i => "text " + i).ToArray();

		Box("Floor", null, new Vector3(193.16f, 148.68f, 150f), new Vector3(40, 1, 40));

		// The player, its camera and the HUD canvas in front of the camera, one unit to a pixel.
		GameObject player = Make("Player", null, Spawn, typeof(CharacterController));
		player.tag = "Player";
		GameObject cam = Make("PlayerCamera", player.transform, new Vector3(0, 0.6f, 0), typeof(Camera));
		cam.tag = "MainCamera";
		Light flashlight = Make("Flashlight", cam.transform, Vector3.zero, typeof(Light)).GetComponent<Light>();
		flashlight.enabled = false;
		Light view = Make("ViewLight", player.transform, Vector3.zero, typeof(Light)).GetComponent<Light>();
		view.range = 7f;
		Transform hud = Make("HUD", cam.transform, new Vector3(0, 0, 1), typeof(RectTransform)).transform;
		float scale = 2 * (float)Math.Tan(Math.PI / 6) / Screen.height;
		hud.localScale = new Vector3(scale, scale, scale);
		((RectTransform)hud).sizeDelta = new Vector2(Screen.width, Screen.height);

		GameObject moveStick = Ui("MoveStick", hud, -400, -200, 200, 200, typeof(Image));
		Ui("MoveStickKnob", moveStick.transform, 0, 0, 80, 80, typeof(Image));
		GameObject viewStick = Ui("ViewStick", hud, 400, -200, 200, 200, typeof(Image));
		Ui("ViewStickKnob", viewStick.transform, 0, 0, 80, 80, typeof(Image));
		GameObject viewField = Ui("ViewField", hud, 320, 0, 640, 720);
		GameObject joystick = Ui("Joystick", hud, -560, -300, 200, 200, typeof(Image));
		((RectTransform)joystick.transform).pivot = Vector2.zero;
		Ui("JoystickKnob", joystick.transform, 0, 0, 80, 80, typeof(Image));
		joystick.AddComponent<MoveJoystick>();
		GameObject crosshair = Ui("Crosshair", hud, 0, 0, 16, 16, typeof(Image));

		UIControl ui = Make("UI", null, Vector3.zero, typeof(AudioSource)).AddComponent<UIControl>();
		GameObject actionBtn = UiButton("ActionButton", hud, -4, 1, () => ui.TakeOrActiveObject());
		actionBtn.SetActive(false);
		GameObject inventoryBtn = UiButton("InventoryButton", hud, 560, 300, () => { });
		GameObject lightBtn = UiButton("LightButton", hud, 560, 150, () => ui.LightFlairOn());

		MoveController move = player.AddComponent<MoveController>();
		move.moveSpeed = 3;
		move.gravity = 0.5f;
		move.moveJoystick = joystick.GetComponent<MoveJoystick>();
		move.moveJoystickObj = moveStick;
		move.vi = viewField;

		ViewController look = player.AddComponent<ViewController>();
		look.viewJoystickObj = viewStick;
		look.cameraa = cam.transform;
		look.FlareLight = lightBtn;
		look.actionBtn = actionBtn;
		look.inventoryBtn = inventoryBtn;

		PointerController pointer = player.AddComponent<PointerController>();
		pointer.distance = 10;
		pointer.activeDistance = 3;
		pointer.PlayerCam = cam.GetComponent<Camera>();
		pointer.player = player;
		pointer.moveJoystick = moveStick;
		pointer.viewJoystick = viewStick;
		pointer.inventoryBtn = inventoryBtn;
		pointer.actionBtn = actionBtn;
		pointer.lightBtn = lightBtn;

		ui.player = player;
		ui.pointer = crosshair;
		ui.moveJoystick = moveStick;
		ui.viewJoystick = viewStick;
		ui.inventoryBtn = inventoryBtn;
		ui.actionBtn = actionBtn;
		ui.lightBtn = lightBtn;
		ui.MoveJoy = joystick;
		ui.fonar = flashlight;
		ui.vok = view;
		ui.Shagi = new[] { Clip("click_01"), Clip("click_02") };
		ui.fonMusic = ui.GetComponent<AudioSource>();
		ui.ads = lang;
		ui.spider = Make("spider", null, Vector3.zero);
		ui.spider.SetActive(false);

		// In reach straight ahead of the spawn, and to its right.
		Active("cupboard", Spawn + new Vector3(0, 0.6f, 2.5f), Vector3.one, typeof(Animation));
		Active("crate", Spawn + new Vector3(2.5f, 0.6f, 0), Vector3.one);
	}
}
