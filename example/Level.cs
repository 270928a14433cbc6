// The scene, built in code as Unity would load it from the scene file: the objects, their fields and
// the buttons' wiring that the jobs need, and nothing else.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Scene 0 is built by calling Build, which Commands.Start registers with Host.RegisterScene before
/// loading the scene. The build runs top to bottom, and later steps use objects made by earlier
/// ones, either through locals or through Host.Find by name. Moving a block can therefore leave a
/// field unset or make a lookup return nothing.
/// </summary>
public static class Level
{
	/// <summary>Where the player stands at the start: checkpoint 0 of UIControl.Continuum.</summary>
	public static readonly Vector3 Spawn = new Vector3(193.16f, 150.18f, 144.72f);

	/// <summary>
	/// The types are passed to the GameObject constructor, which adds them as components. With no
	/// parent, the local position is the world position.
	/// </summary>
	static GameObject Make(string name, Transform parent, Vector3 local, params Type[] types)
	{
		// The constructor adds the listed components in the order given, so a type that needs
		// another component must come after that component.
		GameObject go = new GameObject(name, types);
		// Passing false keeps local values as they are, so the local position set on the next line
		// is measured from the parent.
		if (parent != null) go.transform.SetParent(parent, false);
		go.transform.localPosition = local;
		return go;
	}

	/// <summary>A UI object: its position in pixels from its parent's centre, and its size.</summary>
	static GameObject Ui(string name, Transform parent, float x, float y, float w, float h, params Type[] types)
	{
		// RectTransform is put first so that the object gets it in place of a plain Transform
		// before Image, Text or Button are added. The x and y become the anchored offset that
		// Describe reports.
		GameObject go = Make(name, parent, new Vector3(x, y, 0), types.Prepend(typeof(RectTransform)).ToArray());
		((RectTransform)go.transform).sizeDelta = new Vector2(w, h);
		// Layer 5 is Unity's built-in UI layer.
		go.layer = 5;
		return go;
	}

	/// <summary>
	/// Every button made here is a 120 by 120 square with an Image and a Button. The listener added
	/// here is a runtime one.
	/// </summary>
	static GameObject UiButton(string name, Transform parent, float x, float y, UnityAction onClick)
	{
		// The size is fixed: the x and y passed in place the button's centre, and the size cannot
		// be changed through this helper.
		GameObject go = Ui(name, parent, x, y, 120, 120, typeof(Image), typeof(Button));
		go.GetComponent<Button>().onClick.AddListener(onClick);
		return go;
	}

	/// <summary>
	/// A box collider of the given size on a new object. By default it is solid, not a trigger, and
	/// sits on layer 0.
	/// </summary>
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
		// The object has no parent, so the position passed in is a world position.
		GameObject go = Box(name, null, position, size, false, 8);
		go.tag = "ActiveObject";
		// ActiveObject is always added first, so every such object carries it even when no other
		// types are passed.
		foreach (Type t in types.Prepend(typeof(ActiveObject))) go.AddComponent(t);
		Make("hint", go.transform, new Vector3(0, 0.8f, 0), typeof(TextMesh)).SetActive(false);
		Make("label", go.transform, new Vector3(0, 0.6f, 0), typeof(TextMesh)).SetActive(false);
		// The label shows the object's own name, so, for example, the cupboard's label reads
		// "cupboard".
		go.transform.GetChild(1).GetComponent<TextMesh>().text = name;
		return go;
	}

	/// <summary>An item lying in the level, picked up by the action button.</summary>
	static void Take(string name, Vector3 position, ItemTypes.InventoryItemType type,
		ItemTypes.InventoryItemType combine, ItemTypes.InventoryItemType result)
	{
		// The item uses a 0.5 by 0.4 by 0.2 solid box on layer 8, the same layer as the active
		// objects, and is told apart from them only by its TakeObject tag.
		GameObject go = Box(name, null, position, new Vector3(0.5f, 0.4f, 0.2f), false, 8);
		go.tag = "TakeObject";
		ItemTypes item = go.AddComponent<ItemTypes>();
		item.itemType = type;
		item.combineItem = combine;
		item.resultItem = result;
	}

	/// <summary>
	/// A journal record: a 1 by 3 by 1 trigger box on layer 0, with no tag. Every record built with
	/// one notice shares that notice object and its Text.
	/// </summary>
	static void Record(string name, Vector3 position, RecordTypes.RecordType type, GameObject notice, AudioSource music)
	{
		// The trigger box is made first, and the RecordEntry is then added to that same object.
		RecordEntry entry = Box(name, null, position, new Vector3(1, 3, 1), true).AddComponent<RecordEntry>();
		entry.recordType = type;
		entry.book = Clip("book");
		entry.fonMusic = music;
		entry.text_book = notice;
		entry.text = notice.GetComponent<Text>();
	}

	/// <summary>
	/// An object of the ring around the spawn: 2.5 units from the player's camera, turned to face it,
	/// in the direction of a yaw and a pitch (positive looks down), as the view drags reach them.
	/// </summary>
	static GameObject Ring(string name, float yaw, float pitch, params Type[] types)
	{
		// A positive x rotation tips the forward vector downward. For example, yaw 90 with pitch 0
		// gives (1, 0, 0), while yaw 0 with pitch 30 gives about (0, -0.5, 0.87).
		Vector3 look = Quaternion.Euler(pitch, yaw, 0) * Vector3.forward;
		GameObject go = Active(name, Spawn + new Vector3(0, 0.6f, 0) + look * 2.5f, new Vector3(0.8f, 0.8f, 0.8f), types);
		// LookRotation points the object's forward axis along the line of sight, outward from the
		// camera.
		go.transform.rotation = Quaternion.LookRotation(look);
		return go;
	}

	/// <summary>
	/// Each door gets ActiveObject, trains_doors, Animator and AudioSource, in that order, from
	/// Ring and Active. Only locked_now and the two clips are set here.
	/// </summary>
	static trains_doors Door(string name, float yaw, float pitch, bool blocked = false)
	{
		// The types passed here are added after ActiveObject, so GetComponent finds the
		// trains_doors that Active added.
		trains_doors door = Ring(name, yaw, pitch, typeof(trains_doors), typeof(Animator), typeof(AudioSource)).GetComponent<trains_doors>();
		door.locked_now = blocked;
		door.opened = Clip("door_open");
		door.close = Clip("door_close");
		return door;
	}

	/// <summary>The move stick's walker: 3 units a second, falling 0.5 a frame until it stands.</summary>
	static MoveController Walker(GameObject go, GameObject moveStick, GameObject viewField)
	{
		// Walker is used twice: once for the player and once for player_lab in the maze. Both
		// walkers read the same move stick and view field.
		MoveController move = go.AddComponent<MoveController>();
		move.moveSpeed = 3;
		move.gravity = 0.5f;
		move.moveJoystickObj = moveStick;
		move.vi = viewField;
		return move;
	}

	/// <summary>
	/// Each clip carries only a name. That name is what Describe prints for an AudioSource's clip
	/// or its one-shot.
	/// </summary>
	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	public static void Build()
	{
		// The language object gets 19 placeholder strings, "text 0" to "text 18". Other objects
		// read these through their ads fields.
		language lang = Make("language", null, Vector3.zero, typeof(language)).GetComponent<language>();
		lang.text = Enumerable.Range(0, 19).Select(i => "text " + i).ToArray();

		// The floor's top lies at 148.68 + 0.5 = 149.18, which is one unit below the spawn height
		// of 150.18.
		Box("Floor", null, new Vector3(193.16f, 148.68f, 145f), new Vector3(40, 1, 40));

		// The player, its camera and the HUD canvas in front of the camera, one unit to a pixel.
		GameObject player = Make("Player", null, Spawn, typeof(CharacterController));
		// The Player tag is set before any component that might look the player up by tag.
		player.tag = "Player";
		GameObject cam = Make("PlayerCamera", player.transform, new Vector3(0, 0.6f, 0), typeof(Camera));
		cam.tag = "MainCamera";
		Light flashlight = Make("Flashlight", cam.transform, Vector3.zero, typeof(Light)).GetComponent<Light>();
		// The flashlight starts off; the light button and the telephone work on this same Light.
		flashlight.enabled = false;
		Light view = Make("ViewLight", player.transform, Vector3.zero, typeof(Light)).GetComponent<Light>();
		// The view light sits on the player itself, not on the camera, and reaches 7 units.
		view.range = 7f;
		// The HUD is a child of the camera, one unit in front of it, so it turns with the view.
		Transform hud = Make("HUD", cam.transform, new Vector3(0, 0, 1), typeof(RectTransform)).transform;
		// At one unit in front of a camera with a 60-degree vertical view, the visible height is 2
		// × tan 30° ≈ 1.155 units. Dividing by 720 gives about 0.0016, so one HUD unit covers one
		// screen pixel. Screen.height must already be 720 here, which Commands.Start sets before
		// loading the scene.
		float scale = 2 * (float)Math.Tan(Math.PI / 6) / Screen.height;
		hud.localScale = new Vector3(scale, scale, scale);
		((RectTransform)hud).sizeDelta = new Vector2(Screen.width, Screen.height);

		// Both sticks lie 200 pixels above the bottom centre line: the move stick to the left, the
		// view stick to the right.
		GameObject moveStick = Ui("MoveStick", hud, -400, -200, 200, 200, typeof(Image));
		Ui("MoveStickKnob", moveStick.transform, 0, 0, 80, 80, typeof(Image));
		GameObject viewStick = Ui("ViewStick", hud, 400, -200, 200, 200, typeof(Image));
		Ui("ViewStickKnob", viewStick.transform, 0, 0, 80, 80, typeof(Image));
		// The view field is centred at x = 320 and is 640 wide, so on a 1280 by 720 screen it
		// covers the whole right half, from the centre to the right edge.
		GameObject viewField = Ui("ViewField", hud, 320, 0, 640, 720);
		// The joystick's pivot is set to its corner on the next line, so (-560, -300) places its
		// lower-left corner there. It then spans x -560 to -360 and y -300 to -100.
		GameObject joystick = Ui("Joystick", hud, -560, -300, 200, 200, typeof(Image));
		((RectTransform)joystick.transform).pivot = Vector2.zero;
		Ui("JoystickKnob", joystick.transform, 0, 0, 80, 80, typeof(Image));
		joystick.AddComponent<MoveJoystick>();
		// The crosshair sits at the screen's centre and is 16 pixels square.
		GameObject crosshair = Ui("Crosshair", hud, 0, 0, 16, 16, typeof(Image));

		UIControl ui = Make("UI", null, Vector3.zero, typeof(AudioSource)).AddComponent<UIControl>();
		// The action button sits near the centre, just beside the crosshair, and starts hidden.
		// The lambdas read ui when clicked; ui is already set here.
		GameObject actionBtn = UiButton("ActionButton", hud, -4, 1, () => ui.TakeOrActiveObject());
		actionBtn.SetActive(false);
		// The inventory and light buttons stand at the upper right, one above the other.
		GameObject inventoryBtn = UiButton("InventoryButton", hud, 560, 300, () => ui.OpenInventory());
		GameObject lightBtn = UiButton("LightButton", hud, 560, 150, () => ui.LightFlairOn());

		// The player's walker reads the move stick and the view field made above.
		Walker(player, moveStick, viewField);

		// ViewController gets the three HUD buttons along with the camera transform.
		ViewController look = player.AddComponent<ViewController>();
		look.viewJoystickObj = viewStick;
		look.cameraa = cam.transform;
		look.FlareLight = lightBtn;
		look.actionBtn = actionBtn;
		look.inventoryBtn = inventoryBtn;

		// There are two reach values: 10 units for what the crosshair looks at and 3 units for
		// what it can act on.
		PointerController pointer = player.AddComponent<PointerController>();
		pointer.distance = 10;
		pointer.activeDistance = 3;
		pointer.PlayerCam = cam.GetComponent<Camera>();
		pointer.player = player;
		pointer.inventoryBtn = inventoryBtn;
		pointer.actionBtn = actionBtn;
		pointer.lightBtn = lightBtn;

		// The camera's lights go in as fonar (the flashlight) and vok (the view light).
		ui.player = player;
		ui.pointer = crosshair;
		ui.inventoryBtn = inventoryBtn;
		ui.actionBtn = actionBtn;
		ui.lightBtn = lightBtn;
		ui.fonar = flashlight;
		ui.vok = view;
		// These two clips are the ones the UI script is given as Shagi.
		ui.Shagi = new[] { Clip("click_01"), Clip("click_02") };
		ui.fonMusic = ui.GetComponent<AudioSource>();
		ui.ads = lang;

		// The inventory: child 0 the items, child 1 the combine tip and error, child 2 the journal page.
		GameObject inventory = Ui("Inventory", hud, 0, 0, 1200, 700, typeof(Image));
		// The Inventory tag is set on the panel that holds the item slots and the journal page.
		inventory.tag = "Inventory";
		InventoryControl items = inventory.AddComponent<InventoryControl>();
		// The items holder is made before Tips, so the children end up in the order the comment
		// above gives.
		items.itemParent = Ui("Items", inventory.transform, 0, 0, 1200, 700).transform;
		items.helpTips = Ui("Tips", inventory.transform, 0, -300, 600, 60);
		// CombineTip comes before CombineError under Tips, and both start hidden, in the same
		// place.
		Ui("CombineTip", items.helpTips.transform, 0, 0, 600, 60, typeof(Text)).SetActive(false);
		Ui("CombineError", items.helpTips.transform, 0, 0, 600, 60, typeof(Text)).SetActive(false);
		GameObject journal = Ui("Journal", inventory.transform, 0, 0, 1200, 700);
		RegistryContol registry = journal.AddComponent<RegistryContol>();
		// Records holds a Content child with zero height. The records are added under that Content
		// child.
		registry.recordsParent = Ui("Content", Ui("Records", journal.transform, -350, 100, 400, 400).transform, 0, 0, 400, 0);
		registry.descriptionParent = Ui("Descriptions", journal.transform, 250, 0, 600, 400);
		// The scrollbar stands at the right edge of the journal page.
		registry.descriptionScrollBar = Ui("Scrollbar", journal.transform, 560, 0, 20, 400, typeof(Scrollbar));
		// The journal page starts hidden, so the item page shows first.
		journal.SetActive(false);
		items.registryPage = journal;
		// There are eight slots, 110 pixels apart, at x = -500, -390 and so on up to 270, on the
		// line y = 250.
		items.iconPositions = Enumerable.Range(0, 8)
			.Select(i => Ui("Slot" + i, inventory.transform, -500 + 110 * i, 250, 100, 100).transform).ToArray();
		// The glow starts over slot 0 and is 10 pixels larger than a slot.
		items.activeGlow = Ui("Glow", inventory.transform, -500, 250, 110, 110, typeof(Image));
		// Both page buttons call the same ChangePage. The item page's button starts not
		// interactable because that page is the one showing.
		items.inventoryBtn = UiButton("InventoryPage", inventory.transform, -300, 320, () => items.ChangePage());
		items.inventoryBtn.GetComponent<Button>().interactable = false;
		items.registryBtn = UiButton("JournalPage", inventory.transform, -150, 320, () => items.ChangePage());
		items.closeBtn = UiButton("CloseInventory", inventory.transform, 550, 300, () => ui.CloseInventory());
		// The inventory is hidden only after all its children are made and wired.
		inventory.SetActive(false);
		pointer.inventoryControl = items;
		ui.inventory = inventory;
		ui.close_int = items;
		// The open clip comes first and the close clip second.
		ui.open_inventory_sound = new[] { Clip("inventory_open"), Clip("inventory_close") };

		// Just right of the cupboard, in a row along a 20-degree turn (the action button stays up while the
		// crosshair slides off the cupboard onto them): two items that combine into a casket, then one
		// that combines with nothing.
		Take("book", Spawn + new Vector3(0.75f, 0.6f, 2.2f), ItemTypes.InventoryItemType.book,
			ItemTypes.InventoryItemType.scroll, ItemTypes.InventoryItemType.casket);
		// The scroll names the book as its partner, and the book names the scroll, with the same
		// result: a casket.
		Take("scroll", Spawn + new Vector3(0.95f, 0.6f, 2.6f), ItemTypes.InventoryItemType.scroll,
			ItemTypes.InventoryItemType.book, ItemTypes.InventoryItemType.casket);
		// The key names none as both its partner and its result.
		Take("key", Spawn + new Vector3(1.1f, 0.6f, 3f), ItemTypes.InventoryItemType.keyRoom,
			ItemTypes.InventoryItemType.none, ItemTypes.InventoryItemType.none);
		// Further along the same line, the keys that the objects of the ring need.
		ItemTypes.InventoryItemType[] keys = { ItemTypes.InventoryItemType.keyCasket, ItemTypes.InventoryItemType.train_key_101,
			ItemTypes.InventoryItemType.train_key_102, ItemTypes.InventoryItemType.train_key_103 };
		// The keys follow the row at steps of 0.145 in x and 0.4 in z: keyCasket at (1.24, 3.4),
		// then out to train_key_103 at about (1.675, 4.6). Each object is named by its enum
		// member, for example "keyCasket".
		for (int i = 0; i < keys.Length; i++)
			Take(keys[i].ToString(), Spawn + new Vector3(1.24f + 0.145f * i, 0.6f, 3.4f + 0.4f * i), keys[i],
				ItemTypes.InventoryItemType.none, ItemTypes.InventoryItemType.none);

		// Two journal records to the right of the spawn, and the notice they show.
		GameObject notice = Ui("RecordNotice", hud, 0, 200, 600, 60, typeof(Text));
		notice.SetActive(false);
		// The two records stand 2 and 4 units to the right of the spawn, at floor height.
		Record("record_panel", Spawn + new Vector3(2f, 0, 0), RecordTypes.RecordType.Door_panel_train, notice, ui.fonMusic);
		Record("record_casket", Spawn + new Vector3(4f, 0, 0), RecordTypes.RecordType.train_shatulka, notice, ui.fonMusic);

		// In reach straight ahead of the spawn, and to its right; the rest of the ring around the spawn.
		ActiveObject cupboard = Active("cupboard", Spawn + new Vector3(0, 0.6f, 2.5f), Vector3.one, typeof(Animation)).GetComponent<ActiveObject>();
		// The crate stands 2.5 units to the right, level with the eye.
		ActiveObject crate = Active("crate", Spawn + new Vector3(2.5f, 0.6f, 0), Vector3.one).GetComponent<ActiveObject>();
		// The cupboard plays its own Animation and needs the room key, which is the key item that
		// combines with nothing.
		cupboard.activationType = ActiveObject.ActivationType.PlayAnimation;
		cupboard.itemForActivation = ItemTypes.InventoryItemType.keyRoom;
		// The crate is hidden once train_key_103 is used on it.
		crate.activationType = ActiveObject.ActivationType.HideObject;
		crate.itemForActivation = ItemTypes.InventoryItemType.train_key_103;
		// The chest lock stands behind and below the eye: yaw 180, pitch 30.
		ActiveObject chest = Ring("chest_lock", 180, 30).GetComponent<ActiveObject>();
		// A parent named "chest" is made at the lock's position and carries the Animation. The
		// lock is moved under it so that PlayParentAnimation has an animation to play.
		chest.transform.SetParent(Make("chest", null, chest.transform.position, typeof(Animation)).transform);
		chest.activationType = ActiveObject.ActivationType.PlayParentAnimation;
		chest.itemForActivation = ItemTypes.InventoryItemType.keyCasket;
		ActiveObject barrel = Ring("barrel", 210, 30).GetComponent<ActiveObject>();
		// The barrel is destroyed with train_key_102.
		barrel.activationType = ActiveObject.ActivationType.DestroyObject;
		barrel.itemForActivation = ItemTypes.InventoryItemType.train_key_102;

		// The train doors; door_104 is blocked. train_door_01 is opened by its key.
		Door("door_train_enter", 60, 0);
		// The doors stand on the ring at eye level, every 30 degrees from 60 to 210.
		Door("door_102", 120, 0);
		Door("door_103", 150, 0);
		Door("door_104", 180, 0, true);
		Door("door_106", 210, 0).gameObject.AddComponent<NavMeshObstacle>();
		// The train's inner doors stand as tall as a door, from the floor up, so that the rays of
		// scp_173 hunting up to the player meet them.
		foreach ((string name, float yaw) in new[] { ("door_train_in_01", 240f), ("door_train_in_02", 270f), ("door_train_in_03", 300f) })
			Door(name, yaw, 0).GetComponent<BoxCollider>().size = new Vector3(0.8f, 2.8f, 1.4f);
		// train_door_01 starts blocked, with locked_now set, and its ActiveObject is then set to
		// open it with train_key_101.
		trains_doors trainDoor = Door("train_door_01", 330, 0, true);
		trainDoor.gameObject.AddComponent<NavMeshObstacle>();
		// The door's ActiveObject is the one Active added, so GetComponent finds it.
		trainDoor.GetComponent<ActiveObject>().activationType = ActiveObject.ActivationType.OpenDoor;
		trainDoor.GetComponent<ActiveObject>().itemForActivation = ItemTypes.InventoryItemType.train_key_101;

		// The drawers, closed, and the key their code shows.
		foreach ((string name, float yaw) in new[] { ("tumba_01", 0f), ("tumba_02", 30f), ("tumba_03", 60f) }) Door(name, yaw, 30).locked = true;
		// key_class_room carries both the tumba script and the item it gives, key_school. It
		// stands on the ring at yaw 150, pitch 30.
		GameObject key = Ring("key_class_room", 150, 30, typeof(tumba), typeof(ItemTypes));
		pointer.tumba = key.GetComponent<tumba>();
		// The code starts as five zeros.
		pointer.tumba.numbs = new int[5];
		pointer.tumba.key = key;
		pointer.tumba.inventoryControl = items;
		key.GetComponent<ItemTypes>().itemType = ItemTypes.InventoryItemType.key_school;
		// The key starts hidden.
		key.SetActive(false);

		// The lever panel and its view.
		Ring("main_shit", 0, -30);
		pointer.shit = Make("ShitView", null, new Vector3(0, 300, 0));
		pointer.shit.SetActive(false);

		// The casket and its view: the sliding-tile panel of pwin, whose back button leads out.
		Ring("train_shkatulka", 90, 30);
		// The casket's view is parked 400 units up.
		GameObject casket = Make("CasketView", null, new Vector3(0, 400, 0));
		pointer.Shkatulka = casket;
		pointer.UIPlayer = hud.gameObject;
		pointer.UICamShkatulka = Make("CasketCamera", casket.transform, new Vector3(0, 0, -5), typeof(Camera)).GetComponent<Camera>();
		// The casket camera starts off. The player's camera and the HUD objects are handed to both
		// the pointer and pwin.
		pointer.UICamShkatulka.enabled = false;
		pwin tiles = casket.AddComponent<pwin>();
		tiles.player = player;
		tiles.ui = hud.gameObject;
		tiles.panel = casket;
		tiles.ui_camera = pointer.UICamShkatulka;
		tiles.PlayerCam = pointer.PlayerCam;
		tiles.inventoryControl = items;
		tiles.ads = lang;
		tiles.fonMusic = ui.fonMusic;
		tiles.Take_key = Clip("take_key");
		tiles.pyatnashki = Host.Find("train_shkatulka");
		// The view object carries train_key_105 as its item.
		casket.AddComponent<ItemTypes>().itemType = ItemTypes.InventoryItemType.train_key_105;
		// At scale 0.02, the 300-pixel board is 6 units across.
		Transform board = Ui("Board", casket.transform, 0, 0, 300, 300).transform;
		board.localScale = new Vector3(0.02f, 0.02f, 0.02f);
		// Three and six are one cell down from their places: tapping three, then six, solves it.
		GameObject[] tile = new GameObject[8];
		// Tile i is named names[i] and placed in cell[i]. Cells count 0 to 8 from the top left,
		// row by row, 100 pixels apart.
		string[] names = { "one", "two", "three", "four", "five", "six", "seven", "eight" };
		for (int i = 0; i < 8; i++)
		{
			// Tile three (i = 2) goes to cell 5, at (100, 0), and tile six (i = 5) goes to cell 8,
			// at (100, -100). Cell 2, at (100, 100), is the one left empty.
			int cell = new[] { 0, 1, 5, 3, 4, 8, 6, 7 }[i];
			tile[i] = Ui(names[i], board, -100 + 100 * (cell % 3), 100 - 100 * (cell / 3), 100, 100, typeof(Image), typeof(Button), typeof(BoxCollider));
			// Each tile's collider is 90 by 90 in a 100-pixel cell, so neighbouring tiles leave a
			// 10-pixel gap instead of touching.
			tile[i].GetComponent<BoxCollider>().size = new Vector3(90, 90, 10);
			pyatnashki_01 step = tile[i].AddComponent<pyatnashki_01>();
			// The lambda captures step, which is declared inside the loop, so each button calls
			// the Step of its own tile.
			tile[i].GetComponent<Button>().onClick.AddListener(() => step.Step(0));
		}
		// The fields follow tile order: tile[0] is "one", and so on up to tile[7], "eight".
		tiles.one = tile[0];
		tiles.two = tile[1];
		tiles.three = tile[2];
		tiles.four = tile[3];
		tiles.five = tile[4];
		tiles.six = tile[5];
		tiles.seven = tile[6];
		tiles.eight = tile[7];
		// The four frame pieces surround the 3 by 3 board. frame_top spans y 150 to 250, just
		// above the top row. Each collider is 10 smaller than its piece in both directions.
		foreach ((string name, float x, float y, float w, float h) in new[] { ("frame_top", 0f, 200f, 500f, 100f),
			("frame_bottom", 0f, -200f, 500f, 100f), ("frame_left", -200f, 0f, 100f, 300f), ("frame_right", 200f, 0f, 100f, 300f) })
			Ui(name, board, x, y, w, h, typeof(BoxCollider)).GetComponent<BoxCollider>().size = new Vector3(w - 10, h - 10, 10);
		// Scale 0.01 makes the 120-pixel back button 1.2 units across. It calls pwin's back.
		UiButton("CasketBack", casket.transform, 0, 0, () => tiles.back()).transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
		// The casket view is hidden only after the board, the tiles and the back button are built.
		casket.SetActive(false);

		// The telephone and its view.
		telephone phone = Ring("Telephone_train", 30, -30, typeof(telephone), typeof(ItemTypes)).GetComponent<telephone>();
		// The telephone script starts disabled. The pointer object is passed in as its script
		// field.
		phone.enabled = false;
		// The telephone's item is chalk.
		phone.GetComponent<ItemTypes>().itemType = ItemTypes.InventoryItemType.chalk;
		phone.Player = pointer.PlayerCam;
		phone.Flash = flashlight;
		phone.Spot = view;
		phone.script = pointer;
		phone.inventoryControl = items;
		phone.ads = lang;
		phone.fonMusic = ui.fonMusic;
		phone.horror_sound = Clip("horror");
		// The keypad, its back button and the phone camera start hidden. The back button calls
		// phone.active.
		phone.UI_telephone = Ui("PhoneKeypad", hud, 0, 0, 600, 600);
		phone.UI_telephone.SetActive(false);
		phone.UI_camera = Make("PhoneCamera", phone.transform, new Vector3(0, 0, -1));
		phone.UI_camera.SetActive(false);
		phone.UI_Back = UiButton("PhoneBack", hud, 500, -300, () => phone.active());
		phone.UI_Back.SetActive(false);
		// The telephone holds the same three HUD buttons as the pointer and the view controller.
		phone.UI_invent = inventoryBtn;
		phone.UI_light = lightBtn;
		phone.UI_take = actionBtn;
		// PhoneGlint sits at the telephone's own position.
		phone.blesk = Make("PhoneGlint", phone.transform, Vector3.zero);

		// The maze box and the maze: player_lab walks it with the same move stick.
		GameObject maze = Box("MazeFloor", null, new Vector3(0, -0.5f, 0), new Vector3(20, 1, 20));
		GameObject walker = Make("player_lab", null, new Vector3(0, 1, 0), typeof(CharacterController));
		// This camera also carries the MainCamera tag.
		Make("MazeCamera", walker.transform, new Vector3(0, 0.6f, 0), typeof(Camera)).tag = "MainCamera";
		Walker(walker, moveStick, viewField);
		walker.SetActive(false);
		GameObject mazeBack = UiButton("MazeBack", hud, 500, -300, () => { });
		mazeBack.SetActive(false);
		// box keeps the first labirint made, the one on box_zagadga_floor, because the ?? leaves
		// it unchanged on the second pass.
		labirint box = null;
		// The exit is a 4 by 2 by 1 trigger, 8 units along the maze's z axis.
		GameObject exit = Box("maze_exit", maze.transform, new Vector3(0, 1.5f, 8), new Vector3(4, 2, 1), true);
		// The ring object and the exit each get their own labirint. Both are given the same
		// fields.
		foreach (GameObject go in new[] { Ring("box_zagadga_floor", 120, 30), exit })
		{
			labirint l = go.AddComponent<labirint>();
			box = box ?? l;
			l.players = player;
			l.player_lab = walker;
			l.invetBth = inventoryBtn;
			l.lightBth = lightBtn;
			l.activeBth = actionBtn;
			l.backBth = mazeBack;
			// This looks up the ring object made in this same loop by its name.
			l.box_zagadka = Host.Find("box_zagadga_floor");
			l.scene_lab = maze;
			l.player_cam = pointer.PlayerCam;
			l.player_light = view;
			l.player_flash = flashlight;
			l.inventoryControl = items;
			l.ads = lang;
		}
		// The listener reads box when clicked; by then it refers to the labirint on
		// box_zagadga_floor.
		mazeBack.GetComponent<Button>().onClick.AddListener(() => box.goback());
		// The exit's item is added after the loop, so it is not among the components set in the
		// loop.
		exit.AddComponent<ItemTypes>().itemType = ItemTypes.InventoryItemType.train_key_106;

		// The ladder and the grate, with their path points.
		player.AddComponent<Animation>();
		// The ladder stands at yaw 150 and the grate at yaw 180, both with pitch -30, which looks
		// up.
		foreach (string name in new[] { "stremyanka", "reshetka_01" })
		{
			stremyanka climb = Ring(name, name == "stremyanka" ? 150 : 180, -30, typeof(stremyanka)).GetComponent<stremyanka>();
			climb.Player_s = player;
			climb.Player = player.transform;
			// Each pass makes its own path_102 and path_105, so two objects share each of these
			// names. Host.Find returns one of them.
			Transform path102 = Make("path_102", null, Spawn + new Vector3(5, 2, 5)).transform;
			// The path array holds path_102 then path_105. They stand 2 units up, 5 units ahead of
			// the spawn, and 5 units to either side of it.
			climb.patch = new[] { path102, Make("path_105", null, Spawn + new Vector3(-5, 2, 5)).transform };
		}

		// The three pictures, the secret notice and the secret door.
		pictures pics = Make("Pictures", null, Vector3.zero).AddComponent<pictures>();
		// The pictures script is on its own object. The three pictures stand on the ring above eye
		// level, at yaws 60, 90 and 120.
		pointer.pic = pics;
		pics.pic01 = Ring("picture_train_01", 60, -30, typeof(Renderer));
		pics.pic02 = Ring("picture_train_02", 90, -30, typeof(Renderer));
		pics.pic03 = Ring("picture_train_03", 120, -30, typeof(Renderer));
		// Describe prints the material's name, "horror", for a renderer that uses it.
		pics.horror = new Material { name = "horror" };
		pics.horror_sound = Clip("horror");
		pics.fonMusic = ui.fonMusic;
		// The secret notice sits 50 pixels below the record notice and starts hidden.
		pics.text_book = Ui("SecretNotice", hud, 0, 150, 600, 60, typeof(Text));
		pics.text_book.SetActive(false);
		pics.text = pics.text_book.GetComponent<Text>();
		// The secret door stands 10 units behind the spawn. It is not a ring object, so it has no
		// ActiveObject.
		pics.secret_door = Make("secret_door", null, Spawn + new Vector3(0, 0, -10), typeof(trains_doors), typeof(Animator), typeof(AudioSource));
		pics.secret_door.GetComponent<trains_doors>().alternative = true;
		pics.secret_door.GetComponent<trains_doors>().opened = Clip("door_open");
		pics.secret_door.GetComponent<trains_doors>().close = Clip("door_close");

		// The death screen: the lives, the menu and continue buttons with their labels.
		GameObject death = Ui("DeathScreen", hud, 0, 0, 1280, 720, typeof(Image));
		// Lives lies under the death screen. The screen is hidden after Lives is made.
		Text lives = Ui("Lives", death.transform, 0, 100, 200, 60, typeof(Text)).GetComponent<Text>();
		death.SetActive(false);
		// The menu and continue buttons are children of the HUD, not of the death screen, so each
		// is hidden on its own.
		GameObject menu = UiButton("MenuButton", hud, -200, -100, () => ui.ReloadGame());
		GameObject more = UiButton("ContinueButton", hud, 200, -100, () => ui.Continuum());
		foreach (GameObject b in new[] { menu, more })
		{
			Ui("label", b.transform, 0, 0, 120, 40, typeof(Text));
			b.SetActive(false);
		}
		// The UI script gets the same death screen, buttons and two HUD buttons that the catch
		// scripts below are given.
		ui.dead_spy = death;
		ui.menubtn = menu;
		ui.continuue = more;
		ui.invt = inventoryBtn;
		ui.lights = lightBtn;

		// The train, in its own frame: the creature scp_173 with its waypoints and its catch trigger.
		Transform train = Make("train", null, new Vector3(120, 116, 143)).transform;
		// The train floor lies in the train's frame. Its world centre is (165, 118.5, 144.2).
		Box("train_floor", train, new Vector3(45, 2.5f, 1.2f), new Vector3(95, 1, 6));
		// In world space the creature starts at (160, 120.08, 144.55).
		GameObject creature = Make("scp_173", train, new Vector3(40, 4.08f, 1.55f), typeof(NavMeshAgent), typeof(Animator), typeof(AudioSource));
		scp_173 scp = creature.AddComponent<scp_173>();
		// scp_173 keeps its agent in a non-public field, which Set fills by reflection.
		Set(scp, "agent", creature.GetComponent<NavMeshAgent>());
		creature.GetComponent<NavMeshAgent>().speed = 2f;
		// The two waypoints lie 10 units back and 20 units ahead of the creature along x, at its
		// height. It starts heading for target.
		scp.target = Box("target", train, new Vector3(30, 4.08f, 1.55f), Vector3.one).transform;
		scp.target_now = scp.target;
		scp.target2 = Box("target2", train, new Vector3(60, 4.08f, 1.55f), Vector3.one).transform;
		scp.player = player.transform;
		scp.Shagi = new[] { Clip("scp_steps"), Clip("scp_run") };
		scp.fonMusic = creature.GetComponent<AudioSource>();
		scp.bg_audio = new[] { Clip("bg_calm"), Clip("bg_chase") };
		scp.fon_bg = Make("scp_173_bg", creature.transform, Vector3.zero, typeof(AudioSource)).GetComponent<AudioSource>();
		// The catch trigger is a child of the creature, so it moves with it. It starts with its
		// collider off.
		scp.hide = Box("hide", creature.transform, Vector3.zero, new Vector3(1.5f, 2, 1.5f), true);
		scp.hide.GetComponent<Collider>().enabled = false;
		// scp_173_hiden gets the creature, the player, the UI script and the death screen objects.
		// HuntCatch is given this same instance.
		scp_173_hiden caught = scp.hide.AddComponent<scp_173_hiden>();
		caught.scp_173 = creature.transform;
		caught.playeer = player.transform;
		caught.scp_173_g = creature;
		caught.joymove = player;
		caught.live_now = ui;
		caught.See = Clip("scream");
		caught.fonMusic = ui.fonMusic;
		caught.popitok = lives;
		caught.MoveJoy = joystick;
		caught.invt = inventoryBtn;
		caught.take = actionBtn;
		caught.lights = lightBtn;
		caught.dead_spy = death;
		caught.menubtn = menu;
		caught.continuue = more;
		// The UI script also holds the creature object.
		ui.scp_173_g = creature;
		// HuntCatch is on the creature itself, so its Update reads positions from the same
		// scp_173.
		HuntCatch hunt = creature.AddComponent<HuntCatch>();
		hunt.scp = scp;
		hunt.caught = caught;

		// The checkpoints: the train level, its record cube, and the cube that closes the ghost door.
		Box("checkpoint_floor", null, new Vector3(204.28f, 118.504f, 144.81f), new Vector3(20, 1, 20));
		ui.load_lv_train = Make("load_lv_train", train, Vector3.zero);
		ui.load_lv_train.SetActive(false);
		// The third record uses the shared notice and the UI's audio source. It stands 4 units
		// along x from the centre of checkpoint_floor and 1.5 units above that centre.
		Record("cube_record_train_01", new Vector3(208.28f, 120.004f, 144.81f), RecordTypes.RecordType.train_labitint, notice, ui.fonMusic);
		// The UI script holds this record cube, looked up by the name Record gave it.
		ui.cube_record_train_01 = Host.Find("cube_record_train_01");
		// The Music source plays at volume 0.35. The lock cube's script, the ghost and bg_sounds
		// all use this source.
		GameObject music = Make("Music", null, Vector3.zero, typeof(AudioSource));
		music.GetComponent<AudioSource>().volume = 0.35f;
		// The lock cube is a trigger 5 units behind the spawn.
		GameObject lockCube = Box("cube_close_door_train", null, Spawn + new Vector3(0, 0, -5), new Vector3(2, 3, 0.5f), true);
		door_train_lock_2 lockDoor = lockCube.AddComponent<door_train_lock_2>();
		ui.cube_close_door_train = lockDoor.gameObject;
		lockDoor.fonMusic = music.GetComponent<AudioSource>();
		lockDoor.desc = Make("ghost_desc", train, new Vector3(70, 6, 1.5f), typeof(TextMesh)).GetComponent<TextMesh>();
		// The ghost is a trigger 3 units to the side of the lock cube and starts inactive.
		lockDoor.ActiveGhost = Make("ghost_train", null, Spawn + new Vector3(3, 0.6f, -5), typeof(BoxCollider), typeof(SpriteRenderer));
		lockDoor.ActiveGhost.GetComponent<BoxCollider>().isTrigger = true;
		ghot_train ghost = lockDoor.ActiveGhost.AddComponent<ghot_train>();
		// The ghost's script is given its own object and transform, and the player's camera
		// transform.
		ghost.Ghost = ghost.gameObject;
		ghost.Ghost_P = ghost.transform;
		ghost.CameraPlayer = cam.transform;
		ghost.fonMusic = lockDoor.fonMusic;
		lockDoor.ActiveGhost.SetActive(false);

		// The spider: it comes down its shaft beside the spawn once its time comes.
		GameObject spiderGo = Make("spider", null, Spawn + new Vector3(1.5f, 5.1f, 1.5f), typeof(Animator));
		// The spider starts 5.1 units above the spawn and 1.5 units off in x and z. Its start
		// point is 0.1 above that.
		spider crawl = spiderGo.AddComponent<spider>();
		crawl.spiders = spiderGo.transform;
		// The end point lies 121 units below the spawn, at y ≈ 29.18.
		crawl.end = Make("spider_end", null, Spawn + new Vector3(1.5f, -121, 1.5f)).transform;
		crawl.start_sp = Make("spider_start", null, Spawn + new Vector3(1.5f, 5.2f, 1.5f)).transform;
		// The bite trigger is a 2.5-unit cube, a child of the spider, so it moves with it.
		spider_see bite = Box("spider_see", spiderGo.transform, Vector3.zero, new Vector3(2.5f, 2.5f, 2.5f), true).AddComponent<spider_see>();
		bite.flashlight = flashlight;
		bite.Spider = spiderGo;
		bite.spiders = spiderGo.transform;
		bite.playeer = player.transform;
		bite.Playeer_cam = pointer.PlayerCam;
		bite.joymove = player;
		bite.live_now = ui;
		bite.MoveJoy = joystick;
		bite.invt = inventoryBtn;
		bite.take = actionBtn;
		bite.lights = lightBtn;
		bite.dead_spy = death;
		bite.menubtn = menu;
		bite.conbtn = more;
		bite.See = Clip("spider_see");
		bite.fonMusic = ui.fonMusic;
		bite.popitok = lives;
		// The spider starts inactive. The UI script holds it and can turn it on.
		spiderGo.SetActive(false);
		ui.spider = spiderGo;

		// scp_lestnica on its stairs, walking between its waypoints.
		Transform stairs = Make("stairs", null, new Vector3(150, 100, 100)).transform;
		// The scp_lestnica walker stands at the stairs' origin.
		GameObject walkerLadder = Make("scp_lestnica", stairs, Vector3.zero, typeof(NavMeshAgent), typeof(Animator), typeof(AudioSource));
		scp_lestnica ladder = walkerLadder.AddComponent<scp_lestnica>();
		// As with scp_173, the agent goes into a non-public field.
		Set(ladder, "agent", walkerLadder.GetComponent<NavMeshAgent>());
		// It moves at 0.7, against scp_173's 2.
		walkerLadder.GetComponent<NavMeshAgent>().speed = 0.7f;
		// The waypoints lie 8 units to either side along z, within the walls at ±12.
		ladder.target = Box("target", stairs, new Vector3(0, 0, 8), Vector3.one).transform;
		ladder.target_now = ladder.target;
		ladder.target2 = Box("target2", stairs, new Vector3(0, 0, -8), Vector3.one).transform;
		Box("stairs_wall_n", stairs, new Vector3(0, 0, 12), new Vector3(40, 4, 1));
		Box("stairs_wall_s", stairs, new Vector3(0, 0, -12), new Vector3(40, 4, 1));
		ladder.Shagi = new[] { Clip("lestnica_steps") };
		ladder.fonMusic = walkerLadder.GetComponent<AudioSource>();

		// scp_a with its path in the SPC_ALL group, which changes floors; its sight and its catch.
		Transform group = Make("SPC_ALL", null, new Vector3(212.121f, 117.95f, 136.9117f)).transform;
		// The scp_a creature sits one unit above its group's origin.
		GameObject creatureA = Make("scp_a", group, new Vector3(0, 1, 0), typeof(AudioSource));
		scp_a pathWalker = creatureA.AddComponent<scp_a>();
		pathWalker.SPC_ALL = group;
		// The floor runs from z = -3 to 41 and covers every path point.
		Box("scp_a_floor", group, new Vector3(0, -0.5f, 19), new Vector3(8, 1, 44));
		// There are 20 path points, from z = 0 to 38 in steps of 2, all at the creature's height.
		pathWalker.path = Enumerable.Range(0, 20).Select(i => Make("point_" + i, group, new Vector3(0, 1, 2 * i)).transform).ToArray();
		// The sight trigger is 6 by 3 by 6 and the attack trigger 1.2 by 2 by 1.2. Both are
		// children of the creature.
		scp_see sight = Box("scp_see", creatureA.transform, Vector3.zero, new Vector3(6, 3, 6), true).AddComponent<scp_see>();
		sight.scp = creatureA;
		scp_attack attack = Box("scp_attack", creatureA.transform, Vector3.zero, new Vector3(1.2f, 2, 1.2f), true).AddComponent<scp_attack>();
		attack.SCP = creatureA;
		// The attack script gets the sight trigger's object.
		attack.spc_see = sight.gameObject;
		attack.spiders = creatureA.transform;
		attack.playeer = player.transform;
		attack.joymove = player;
		attack.live_now = ui;
		attack.MoveJoy = joystick;
		attack.invt = inventoryBtn;
		attack.take = actionBtn;
		attack.lights = lightBtn;
		attack.dead_spy = death;
		attack.menubtn = menu;
		attack.contbtn = more;
		attack.See = Clip("scp_a_see");
		attack.fonMusic = ui.fonMusic;
		attack.popitok = lives;

		// The lever panel's view: the needle carries the panel's script, and the levers call its
		// SendMessage. At 29 the ghost door opens and the train's light comes on.
		GameObject needle = Make("Strelka", pointer.shit.transform, Vector3.zero, typeof(AudioSource));
		// The panel script is on the needle, so a SendMessage sent to the needle reaches it.
		shit panel = needle.AddComponent<shit>();
		panel.Strelka = needle;
		GameObject[] levers = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			// The lever names run from b_01 to b_05.
			string lever = "b_0" + (i + 1);
			// The levers stand one unit apart, from x = -2 to 2, one unit below the view's origin.
			levers[i] = Make(lever, pointer.shit.transform, new Vector3(i - 2, -1, 0), typeof(Button));
			// This is a persistent listener. On a click it calls GameObject.SendMessage on the
			// needle with the lever's own name as the argument.
			levers[i].GetComponent<Button>().onClick.AddPersistentListener(needle, "SendMessage", lever);
		}
		// levers[0] to levers[4] go to b_01_a to b_05_a.
		panel.b_01_a = levers[0];
		panel.b_02_a = levers[1];
		panel.b_03_a = levers[2];
		panel.b_04_a = levers[3];
		panel.b_05_a = levers[4];
		panel.Door_open = Make("door_train_ghost", train, new Vector3(70, 4, 1.5f), typeof(Animator));
		panel.door_text = Make("door_text", panel.Door_open.transform, new Vector3(0, 1.5f, 0), typeof(TextMesh)).GetComponent<TextMesh>();
		panel.menu = menu.transform.GetChild(0).GetComponent<Text>();
		panel.continium = more.transform.GetChild(0).GetComponent<Text>();
		panel.claky = new[] { Clip("clack_01"), Clip("clack_02") };
		panel.unlock = Clip("unlock");
		panel.fonMusic = needle.GetComponent<AudioSource>();
		panel.ui_script = ui;
		// The train light stands at the middle of the train floor, 6 units up.
		panel.Light = Make("train_light", train, new Vector3(45, 6, 1.5f), typeof(Animator));
		// The UI script holds the panel script.
		ui.script_shit = panel;

		// The loop tiles: a tile that walks its four legs by buttons, and a "pt" block on its second leg.
		Transform loop = Ui("LoopBoard", null, 0, 500, 400, 400).transform;
		// The loop board has no parent, sits 500 units up and is scaled to 0.02.
		loop.localScale = new Vector3(0.02f, 0.02f, 0.02f);
		// The walking tile has a trigger collider and a Rigidbody.
		GameObject loopTile = Ui("loop_tile", loop, 0, 0, 100, 100, typeof(BoxCollider), typeof(Rigidbody));
		loopTile.GetComponent<BoxCollider>().size = new Vector3(90, 90, 10);
		loopTile.GetComponent<BoxCollider>().isTrigger = true;
		pyatnashki_game walk = loopTile.AddComponent<pyatnashki_game>();
		// The pt block lies one cell right of the tile and one cell up.
		Ui("pt", loop, 150, 100, 100, 100, typeof(BoxCollider)).tag = "pt";
		// This looks up the block made on the line above by its name.
		Host.Find("pt").GetComponent<BoxCollider>().size = new Vector3(90, 90, 10);
		for (int leg = 1; leg <= 4; leg++)
		{
			// n is copied because a for loop's variable is shared by every lambda made in the
			// loop. Without the copy, all eight buttons would pass 5, the value it has when the
			// loop ends.
			int n = leg;
			// For legs 1 to 4, the Step7 buttons stand at x = -150 and the Step8 buttons at x =
			// 150, at y = 100, 50, 0 and -50.
			UiButton("Step7_" + n, loop, -150, 150 - 50 * n, () => walk.Step7(n));
			UiButton("Step8_" + n, loop, 150, 150 - 50 * n, () => walk.Step8(n));
		}

		// The telephone's keypad, lamps and hint, the chalk its secret removes, and the secret's panel.
		Transform keypad = phone.UI_telephone.transform;
		// The array has 13 slots because pads are stored at their own number. Slot 10 is never
		// filled and stays null.
		GameObject[] pads = new GameObject[13];
		// The list leaves out 10. Each button calls numbers with its own digit.
		foreach (int n in new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 11, 12 })
		{
			int digit = n;
			// There are four pads to a row, 100 pixels apart. For example, 9 sits at (-50, 0), 11
			// at (150, 0) and 12 at (-150, -100).
			pads[n] = UiButton("key" + n, keypad, -150 + 100 * (n % 4), 200 - 100 * (n / 4), () => phone.numbers(digit));
			pads[n].AddComponent<Animator>();
		}
		phone.but0 = pads[0];
		phone.but1 = pads[1];
		phone.but2 = pads[2];
		phone.but3 = pads[3];
		phone.but4 = pads[4];
		phone.but5 = pads[5];
		phone.but6 = pads[6];
		phone.but7 = pads[7];
		phone.but8 = pads[8];
		phone.but9 = pads[9];
		phone.but11 = pads[11];
		phone.but12 = pads[12];
		// There are seven lamps, en1 to en7, 0.1 apart, from x = -0.3 to 0.3, half a unit up on
		// the telephone.
		GameObject[] lamps = Enumerable.Range(1, 7).Select(i => Make("en" + i, phone.transform,
			new Vector3(0.1f * i - 0.4f, 0.5f, 0), typeof(Renderer))).ToArray();
		phone.en1 = lamps[0];
		phone.en2 = lamps[1];
		phone.en3 = lamps[2];
		phone.en4 = lamps[3];
		phone.en5 = lamps[4];
		phone.en6 = lamps[5];
		phone.en7 = lamps[6];
		phone.off = new Material { name = "lamp_off" };
		phone.on = new Material { name = "lamp_on" };
		// The entered number starts as seven zeros.
		phone.numbs = new int[7];
		phone.text = Ui("PhoneHint", keypad, 0, 280, 600, 60, typeof(Text)).GetComponent<Text>();
		phone.opened = Make("phone_secret", phone.transform, Vector3.zero, typeof(Animator));
		// The chalk is a plain object 3 units off the spawn in x and z.
		phone.chalk = Make("chalk", null, Spawn + new Vector3(3, 0, 3));
		// The telephone holds the scp_173 script.
		phone.scp173 = scp;

		lockDoor.door = panel.Door_open;

		// Behind the spawn, in a row as the player walks back: the music trigger, the ghost door's cube
		// (above), the level switches, who_player and the teleport down to its floor.
		bg_sounds sounds = Box("bg_sounds", null, Spawn + new Vector3(0, 0, -2), new Vector3(2, 3, 0.5f), true).AddComponent<bg_sounds>();
		sounds.bg_sound = new[] { Clip("music_calm"), Clip("music_train") };
		sounds.fonMusic = lockDoor.fonMusic;
		sounds.fonMusic.clip = sounds.bg_sound[0];
		// The two zone triggers stand 7.8 and 10.4 units behind the spawn. The nearer one sets
		// train to true and the further one to false. Both are given the same train switch object.
		foreach ((string name, float z, bool on) in new[] { ("level_on", -7.8f, true), ("level_off", -10.4f, false) })
		{
			active_levels zone = Box(name, null, Spawn + new Vector3(0, 0, z), new Vector3(2, 3, 0.5f), true).AddComponent<active_levels>();
			zone.train = on;
			zone.train_loc = ui.load_lv_train;
		}
		// who_player stands 13 units behind the spawn.
		Box("who_player", null, Spawn + new Vector3(0, 0, -13), new Vector3(2, 3, 0.5f), true).AddComponent<who_player>();
		// The teleport trigger is 52 units tall and centred 24 below the spawn, so it spans y ≈
		// 100.18 to 152.18, 18.2 units behind the spawn.
		Box("teleport", null, Spawn + new Vector3(0, -24, -18.2f), new Vector3(2, 52, 0.5f), true).AddComponent<teleport>().player = player.transform;
		// Its floor's top is at y ≈ 100.68, in the same column as the teleport.
		Box("teleport_floor", null, new Vector3(Spawn.x, 100.178f, Spawn.z - 18.2f), new Vector3(6, 1, 6));

		// The ghost that shows at its spots in the train every 90 s; it starts at none of them.
		GameObject shalitBox = Box("ghost_shalit", train, new Vector3(0, 7.00063f, 1.79647f), Vector3.one, true);
		// The ghost's SpriteRenderer and AudioSource are added to its own trigger object.
		ghost_train_shalit shalit = shalitBox.AddComponent<ghost_train_shalit>();
		shalit.Ghost = shalit.gameObject.AddComponent<SpriteRenderer>();
		shalit.Sound = shalit.gameObject.AddComponent<AudioSource>();

		// What runs by itself: the box's random spot, the footsteps, a sign facing the camera.
		Make("shkatulka", null, Vector3.zero, typeof(shkatulka_position));
		// The footstep script reads the player's CharacterController, plays two clips through its
		// own Steps source and runs at 0.5.
		shagi steps = player.AddComponent<shagi>();
		steps.fonMusic = Make("Steps", player.transform, Vector3.zero, typeof(AudioSource)).GetComponent<AudioSource>();
		steps.controller = player.GetComponent<CharacterController>();
		steps.Shagi = new[] { Clip("step_01"), Clip("step_02") };
		steps.Speed = 0.5f;
		// The sign stands 2 units to one side of the spawn and 3 ahead, 1.5 up, with the text
		// "sign".
		Make("sign", null, Spawn + new Vector3(-2, 1.5f, 3), typeof(TextMesh), typeof(ShowDescription)).GetComponent<TextMesh>().text = "sign";

		// The HUD tools.
		Ui("FPS", hud, -500, 330, 200, 40, typeof(FPS));
		// The FPS and Log tools are on the HUD. Describe adds GUI.labels for any object that
		// carries FPS.
		Ui("Log", hud, -400, 0, 400, 300, typeof(Text), typeof(Log));
		// Saved runs last, so Continuum_con finds every field of the UI script already set.
		Saved(ui);
	}

	/// <summary>A saved game (the lever panel solved) goes on at checkpoint 1, as the menu's continue would.</summary>
	static void Saved(UIControl ui)
	{
		// Unity's GetInt returns 0 for a missing key, so only a stored 1 leads on to the continue.
		if (PlayerPrefs.GetInt("Save_game") != 1) return;
		// con is set to 1 before Continuum_con is called.
		ui.con = 1;
		ui.Continuum_con();
	}

	/// <summary>
	/// Set writes a non-public instance field by reflection. If the type has no field of that name,
	/// GetField returns null and the SetValue call throws.
	/// </summary>
	static void Set(object target, string field, object value)
	{
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}
}
