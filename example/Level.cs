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

	/// <summary>An item lying in the level, picked up by the action button.</summary>
	static void Take(string name, Vector3 position, ItemTypes.InventoryItemType type, ItemTypes.InventoryItemType combine, ItemTypes.InventoryItemType result)
	{
		GameObject go = Box(name, null, position, new Vector3(0.5f, 0.4f, 0.2f), false, 8);
		go.tag = "TakeObject";
		ItemTypes item = go.AddComponent<ItemTypes>();
		item.itemType = type;
		item.combineItem = combine;
		item.resultItem = result;
	}

	static void Record(string name, Vector3 position, RecordTypes.RecordType type, GameObject notice, AudioSource music)
	{
		RecordEntry entry = Box(name, null, position, new Vector3(1, 3, 1), true).AddComponent<RecordEntry>();
		entry.recordType = type;
		entry.book = Clip("book");
		entry.fonMusic = music;
		entry.text_book = notice;
		entry.text = notice.GetComponent<Text>();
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
		GameObject inventoryBtn = UiButton("InventoryButton", hud, 560, 300, () => ui.OpenInventory());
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

		// The inventory: child 0 the items, child 1 the combine tip and error, child 2 the journal page.
		GameObject inventory = Ui("Inventory", hud, 0, 0, 1200, 700, typeof(Image));
		inventory.tag = "Inventory";
		InventoryControl items = inventory.AddComponent<InventoryControl>();
		items.itemParent = Ui("Items", inventory.transform, 0, 0, 1200, 700).transform;
		items.helpTips = Ui("Tips", inventory.transform, 0, -300, 600, 60);
		Ui("CombineTip", items.helpTips.transform, 0, 0, 600, 60, typeof(Text)).SetActive(false);
		Ui("CombineError", items.helpTips.transform, 0, 0, 600, 60, typeof(Text)).SetActive(false);
		GameObject journal = Ui("Journal", inventory.transform, 0, 0, 1200, 700);
		RegistryContol registry = journal.AddComponent<RegistryContol>();
		registry.recordsParent = Ui("Content", Ui("Records", journal.transform, -350, 100, 400, 400).transform, 0, 0, 400, 0);
		registry.descriptionParent = Ui("Descriptions", journal.transform, 250, 0, 600, 400);
		registry.descriptionScrollBar = Ui("Scrollbar", journal.transform, 560, 0, 20, 400, typeof(Scrollbar));
		journal.SetActive(false);
		items.registryPage = journal;
		items.iconPositions = Enumerable.Range(0, 8).Select(i => Ui("Slot" + i, inventory.transform, -500 + 110 * i, 250, 100, 100).transform).ToArray();
		items.activeGlow = Ui("Glow", inventory.transform, -500, 250, 110, 110, typeof(Image));
		items.inventoryBtn = UiButton("InventoryPage", inventory.transform, -300, 320, () => items.ChangePage());
		items.inventoryBtn.GetComponent<Button>().interactable = false;
		items.registryBtn = UiButton("JournalPage", inventory.transform, -150, 320, () => items.ChangePage());
		items.closeBtn = UiButton("CloseInventory", inventory.transform, 550, 300, () => ui.CloseInventory());
		inventory.SetActive(false);
		pointer.inventoryControl = items;
		ui.inventory = inventory;
		ui.inventoryControl = items;
		ui.close_int = items;
		ui.open_inventory_sound = new[] { Clip("inventory_open"), Clip("inventory_close") };

		// Just right of the cupboard, in a row along a 20-degree turn (the action button stays up while the
		// crosshair slides off the cupboard onto them): two items that combine into a casket, then one
		// that combines with nothing.
		Take("book", Spawn + new Vector3(0.75f, 0.6f, 2.2f), ItemTypes.InventoryItemType.book, ItemTypes.InventoryItemType.scroll, ItemTypes.InventoryItemType.casket);
		Take("scroll", Spawn + new Vector3(0.95f, 0.6f, 2.6f), ItemTypes.InventoryItemType.scroll, ItemTypes.InventoryItemType.book, ItemTypes.InventoryItemType.casket);
		Take("key", Spawn + new Vector3(1.1f, 0.6f, 3f), ItemTypes.InventoryItemType.keyRoom, ItemTypes.InventoryItemType.none, ItemTypes.InventoryItemType.none);

		// Two journal records to the left of the spawn, and the notice they show.
		GameObject notice = Ui("RecordNotice", hud, 0, 200, 600, 60, typeof(Text));
		notice.SetActive(false);
		Record("record_panel", Spawn + new Vector3(-2f, 0, 0), RecordTypes.RecordType.Door_panel_train, notice, ui.fonMusic);
		Record("record_casket", Spawn + new Vector3(-4f, 0, 0), RecordTypes.RecordType.train_shatulka, notice, ui.fonMusic);

		// In reach straight ahead of the spawn, and to its right.
		Active("cupboard", Spawn + new Vector3(0, 0.6f, 2.5f), Vector3.one, typeof(Animation));
		Active("crate", Spawn + new Vector3(2.5f, 0.6f, 0), Vector3.one);
	}
}
