/*
 * Handles clicks on one inventory slot. A click either selects the slot as the active item or
 * finishes a combine, and the slot's buttons also open or close its full-size view and toggle
 * combine mode. It reads and writes the PickedItem flag and the active item on the tagged
 * InventoryControl, so combine mode started by CombineItems changes what the next SetActiveItem
 * click does. Start must run before any button handler, because every handler uses the references
 * it caches.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActiveItem : MonoBehaviour {

	public GameObject fullView;
	public GameObject fullViewBtn;
	public GameObject model;
	public GameObject combineBtn;
	private GameObject combineTip;
	private GameObject combineError;
	private GameObject inventory;
	private InventoryControl inventoryControl;

	void Start () {
		inventory = GameObject.FindGameObjectWithTag ("Inventory");
		inventoryControl = inventory.GetComponent<InventoryControl>();
		// The tip and error panels are found by position: the inventory's second child, then that
		// child's first and second children. Reordering that hierarchy breaks both lookups.
		combineTip = inventory.transform.GetChild (1).GetChild (0).gameObject;
		combineError = inventory.transform.GetChild (1).GetChild (1).gameObject;
	}

	public void SetActiveItem() {
		// Outside combine mode a click only selects the slot, and moving the parent to last
		// sibling draws it above the others.
		if (!inventoryControl.PickedItem) {
			inventoryControl.SetActiveItem (transform.parent.gameObject);
			transform.parent.transform.SetAsLastSibling ();
		} else {
			InventoryItems item = inventoryControl.ActiveItem;
			InventoryItems activeItem = inventoryControl.GetItemByGameObject (transform.parent.gameObject);
			// In combine mode the already active item is checked against the clicked one. They
			// merge only when the active item's CombineType equals the clicked item's type.
			// ResultType is read before either entry is deleted, and CombineItems runs here to
			// leave combine mode and re-enable the buttons.
			if (item.CombineType == activeItem.ItemType) {
				ItemTypes.InventoryItemType newItem = item.ResultType;
				CombineItems ();
				inventoryControl.DeleteInventoryItem (item);
				inventoryControl.DeleteInventoryItem (activeItem);
				// The result is added with combine and result types of none, so it has no combine
				// partner. UpdateInventory then repacks the remaining icons from the first slot.
				inventoryControl.AddInventoryItem (newItem, ItemTypes.InventoryItemType.none, ItemTypes.InventoryItemType.none);
				inventoryControl.SetActiveItem (newItem);
				inventoryControl.UpdateInventory ();
			} else {
				combineTip.SetActive (false);
				combineError.SetActive (true);
			}
		}
	}

	public void OpenFullView() {
		inventoryControl.closeBtn.GetComponent<Button> ().interactable = false;
		fullViewBtn.GetComponent<Button> ().interactable = false;
		model.SetActive (false);
		inventoryControl.registryBtn.GetComponent<Button> ().interactable = false;
		inventory.GetComponent<InventoryControl> ().AllItemsEnable (false);
		fullView.SetActive (true);
	}

	public void CloseFullView() {
		// The close and registry buttons stay disabled while combine mode is still on, matching
		// what CombineItems set.
		inventoryControl.closeBtn.GetComponent<Button> ().interactable = !inventoryControl.PickedItem;
		fullViewBtn.GetComponent<Button> ().interactable = true;
		model.SetActive (true);
		inventoryControl.registryBtn.GetComponent<Button> ().interactable = !inventoryControl.PickedItem;
		inventory.GetComponent<InventoryControl> ().AllItemsEnable (true);
		fullView.SetActive (false);
	}

	public void CombineItems() {
		if (!inventoryControl.PickedItem) {
			inventoryControl.PickedItem = true;
			combineBtn.transform.GetChild (0).GetComponent<Text> ().text = "Отменить";
			combineTip.SetActive (true);
			combineError.SetActive (false);
			inventoryControl.closeBtn.GetComponent<Button> ().interactable = false;
			inventoryControl.registryBtn.GetComponent<Button> ().interactable = false;
		} else {
			inventoryControl.PickedItem = false;
			combineBtn.transform.GetChild (0).GetComponent<Text> ().text = "Комбинировать";
			combineTip.SetActive (false);
			combineError.SetActive (false);
			inventoryControl.closeBtn.GetComponent<Button> ().interactable = true;
			inventoryControl.registryBtn.GetComponent<Button> ().interactable = true;
		}
	}




}
