/*
 * Plays the scene through command strings (drag, tap, wait, show) and checks the inventory, item
 * combining, item views and the journal. Each test starts with Play.Start and runs its commands in
 * order, so every assertion depends on the state that the earlier commands left. A drag on the
 * right half of the screen turns the view and a drag on the left half walks.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Picking up, the inventory and the journal.</summary>
public class InventoryTests
{
	[Fact]
	public void PickingUpPutsTheItemInTheInventoryAndHidesIt()
	{
		// Language 1 gives the item objects the "_en" suffix, as the icon name checked below
		// shows; the other tests use the default 0 and the "_ru" objects.
		Commands game = Play.Start(1);
		// Turns the view toward the book so that the action button reaches it.
		game.Run("drag 700 300 900 300 0.3");
		game.Run("tap ActionButton");
		// Picking up adds the item type, creates its icon object and deactivates the book in the
		// world.
		Assert.True(Play.Items().IsContainItem(ItemTypes.InventoryItemType.book));
		Assert.NotNull(Play.Object("book_en/icon"));
		Assert.False(Play.Object("book").activeSelf);
	}

	[Fact]
	public void InventorySelectsCombinesAndShowsItems()
	{
		Commands game = Play.Start();
		game.Run("drag 700 300 900 300 0.3");
		// Three pickups give the book, the scroll and keyRoom; the book, picked first, is the
		// active item when the inventory first opens.
		for (int i = 0; i < 3; i++) game.Run("tap ActionButton");
		// Opening the inventory stops walking and looking, hides the light button and plays its
		// sound.
		game.Run("tap InventoryButton");
		Assert.True(Play.Object("Inventory").activeSelf);
		Assert.False(Play.Get<MoveController>("Player").enabled);
		Assert.False(Play.Get<ViewController>("Player").enabled);
		Assert.False(Play.Object("LightButton").activeSelf);
		Assert.Equal("inventory_open", Play.Get<AudioSource>("UI").oneShot.name);
		Assert.Equal(ItemTypes.InventoryItemType.book, Play.Items().ActiveItem.ItemType);
		Assert.True(Play.Object("Glow").activeSelf);
		// Only the active item shows its combine button, so selecting the scroll hides the book's.
		Assert.True(Play.Object("book_ru/combine").activeSelf);

		game.Run("tap scroll_ru/icon");
		Assert.Equal(ItemTypes.InventoryItemType.scroll, Play.Items().ActiveItem.ItemType);
		Assert.False(Play.Object("book_ru/combine").activeSelf);

		game.Run("tap keyRoom_ru/icon");
		// Combine mode relabels this button and disables closing. Tapping the book, which does not
		// combine with the key, shows CombineError instead of CombineTip, and a second tap on
		// combine leaves the mode.
		game.Run("tap keyRoom_ru/combine");
		Assert.Equal("Отменить", Play.Get<Text>("keyRoom_ru/combine/label").text);
		Assert.False(Play.Get<Button>("CloseInventory").interactable);
		game.Run("tap book_ru/icon");
		Assert.True(Play.Object("CombineError").activeSelf);
		Assert.False(Play.Object("CombineTip").activeSelf);
		game.Run("tap keyRoom_ru/combine");

		// Book plus scroll gives the casket: both leave the inventory, the scroll's icon object is
		// destroyed and the casket becomes active.
		game.Run("tap book_ru/icon");
		game.Run("tap book_ru/combine");
		game.Run("tap scroll_ru/icon");
		Assert.True(Play.Items().IsContainItem(ItemTypes.InventoryItemType.casket));
		Assert.False(Play.Items().IsContainItem(ItemTypes.InventoryItemType.book));
		Assert.Null(Play.Object("scroll_ru"));
		Assert.Equal(ItemTypes.InventoryItemType.casket, Play.Items().ActiveItem.ItemType);

		// The full view replaces the 3D model and blocks closing until its own close button is
		// tapped.
		game.Run("tap casket_ru/fullViewButton");
		Assert.True(Play.Object("casket_ru/view/fullView").activeSelf);
		Assert.False(Play.Object("casket_ru/view/model").activeSelf);
		Assert.False(Play.Get<Button>("CloseInventory").interactable);
		game.Run("tap casket_ru/view/fullView/close");
		Assert.False(Play.Object("casket_ru/view/fullView").activeSelf);
		Assert.True(Play.Get<Button>("CloseInventory").interactable);

		Transform model = Play.Object("casket_ru/view/model").transform;
		Quaternion start = model.rotation;
		// After a short drag over the model, the show command prints its state, and after a
		// zero-length wait the rotation still equals its value from before the drag.
		game.Run("drag 940 360 950 360 0.1");
		game.Run("show casket_ru/view/model");
		Assert.Contains("model: shown, at (300.00, 0.00), rotation (0.00, 0.00, 0.00)", Play.Output.ToString());
		game.Run("wait 0");
		Assert.Equal(start.eulerAngles, model.rotation.eulerAngles);

		// Closing gives back walking, the inventory button and the crosshair.
		game.Run("tap CloseInventory");
		Assert.False(Play.Object("Inventory").activeSelf);
		Assert.True(Play.Get<MoveController>("Player").enabled);
		Assert.True(Play.Object("InventoryButton").activeSelf);
		Assert.True(Play.Object("Crosshair").activeSelf);

		// On reopening, keyRoom is selected rather than the casket, the Glow sits on its icon and
		// the casket's combine button stays hidden.
		game.Run("tap InventoryButton");
		Assert.Equal(ItemTypes.InventoryItemType.keyRoom, Play.Items().ActiveItem.ItemType);
		Assert.Equal(Play.Object("keyRoom_ru/icon").transform.position, Play.Object("Glow").transform.position);
		Assert.False(Play.Object("casket_ru/combine").activeSelf);
	}

	[Fact]
	public void RecordTriggersFillTheJournal()
	{
		Commands game = Play.Start();
		// A two-second drag carries the player into a record trigger, which shows the notice and
		// plays the "book" sound. After 5 s the notice hides and both record objects are gone from
		// the scene.
		game.Run("drag 300 300 400 300 2");
		Assert.True(Play.Object("RecordNotice").activeSelf);
		Assert.Equal("Добавлена новая запись в журнал", Play.Get<Text>("RecordNotice").text);
		Assert.Equal("book", Play.Get<AudioSource>("UI").oneShot.name);
		game.Run("wait 5");
		Assert.False(Play.Object("RecordNotice").activeSelf);
		Assert.Null(Play.Object("record_panel"));
		Assert.Null(Play.Object("record_casket"));

		// The journal page hides the item grid. The first record is bold with its description
		// open, and the next record sits 40 units below it.
		game.Run("tap InventoryButton");
		game.Run("tap JournalPage");
		Assert.False(Play.Object("Items").activeSelf);
		Assert.Equal(FontStyle.Bold, Play.Get<Text>("Door_panel_train_ru").fontStyle);
		Assert.True(Play.Object("Door_panel_train_ru_Description").activeSelf);
		Assert.False(Play.Object("train_shatulka_ru_Description").activeSelf);
		Assert.Equal(-40f, Play.Get<RectTransform>("train_shatulka_ru").anchoredPosition.y);

		// Selecting another record moves both the bold style and the open description to it.
		game.Run("tap train_shatulka_ru");
		Assert.Equal(FontStyle.Normal, Play.Get<Text>("Door_panel_train_ru").fontStyle);
		Assert.Equal(FontStyle.Bold, Play.Get<Text>("train_shatulka_ru").fontStyle);
		Assert.False(Play.Object("Door_panel_train_ru_Description").activeSelf);
		Assert.True(Play.Object("train_shatulka_ru_Description").activeSelf);
	}
}
