/*
 * Keeps the list of inventory entries and their UI instances, tracks the active one, and switches
 * the panel between the inventory and registry pages. Adding an item loads a language-specific
 * prefab from Resources and puts its icon in the next slot. Deleting leaves gaps until
 * UpdateInventory repacks the icons by list order. The active item is marked by enabling its
 * children 1 to 3 and moving activeGlow over its icon. ActiveItem slot scripts read and write
 * ActiveItem and PickedItem to run combine mode.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InventoryControl : MonoBehaviour {

    public Transform itemParent;
	public Transform[] iconPositions;
	public GameObject activeGlow;
	public GameObject registryPage;
	public GameObject helpTips;
	public GameObject inventoryBtn;
	public GameObject registryBtn;
	public GameObject closeBtn;

    /// <summary>
    /// List order is slot order: entry i sits at iconPositions[i] after UpdateInventory.
    /// </summary>
    private List<InventoryItems> inventoryItems = new List<InventoryItems>();
	private InventoryItems activeItem;
	private bool pickedItem;//отменить поставить
	private string lang = "ru";

    public InventoryItems ActiveItem {
		get { return this.activeItem; }
		set { this.activeItem = value; }
	}

	public bool PickedItem {
		get { return this.pickedItem; }
		set { this.pickedItem = value; }
	}


    public void CheckInventory()
    {
        for (int i = 0; i < inventoryItems.Count; i++)
        {
            inventoryItems[i].ShowItem();
        }
		// Selects the first item and shows the glow only when there are items and the inventory
		// page is visible. The panel's own Image being enabled marks that page, as ChangePage
		// shows.
		if (inventoryItems.Count != 0 && GetComponent<Image> ().enabled) {
			SetActiveItem (inventoryItems [0]);
			activeGlow.SetActive (true);
		} else {
			activeGlow.SetActive (false);
		}

    }

    public void AddInventoryItem(ItemTypes.InventoryItemType _itemType, ItemTypes.InventoryItemType _combineType, ItemTypes.InventoryItemType _resultType)
	{
		// The language setting picks both the Resources folder and the name suffix; for example,
		// language 1 with type book loads "_en/book_en". Values outside 0 to 4 keep whatever lang
		// held before.
		if (PlayerPrefs.GetInt("language")==0) {
			lang = "_ru";
		} else if (PlayerPrefs.GetInt("language")==1) {
			lang = "_en";
		} else if (PlayerPrefs.GetInt("language")==2) {
			lang = "_de";
		} else if (PlayerPrefs.GetInt("language")==3) {
			lang = "_pl";
		} else if (PlayerPrefs.GetInt("language")==4) {
			lang = "_uk";
		}
		
		string itemName = _itemType.ToString()+lang;
        Debug.Log(itemName);
        // If no prefab exists at that path, itemGameObject is null and reading its transform
        // throws.
        GameObject itemGameObject = Resources.Load(lang + "/" + itemName, typeof(GameObject)) as GameObject;
        Transform item = Instantiate(itemGameObject.transform);
        item.SetParent(itemParent);
        item.localPosition = Vector3.zero;
        item.localRotation = Quaternion.identity;
        item.localScale = Vector3.one;
        // The instance takes itemName as its name because the item overload of DeleteInventoryItem
        // finds it by that name.
        item.gameObject.name = itemName;

        InventoryItems newItemType = new InventoryItems();
		newItemType.ItemName = itemName;
		newItemType.ItemGameObject = item.gameObject;
		newItemType.ItemType = _itemType;
		newItemType.CombineType = _combineType;
		newItemType.ResultType = _resultType;
		inventoryItems.Add (newItemType);

        // The icon goes to the slot matching the new count, so the third item uses
        // iconPositions[2]. More items than slots throws an index error.
        item.GetChild(0).transform.position = iconPositions[inventoryItems.Count - 1].position;

	}

    public void UpdateInventory()
    {
		for (int i = 0; i < inventoryItems.Count; i++) {
			inventoryItems [i].ItemGameObject.transform.GetChild (0).transform.position = iconPositions [i].position;
		}
    }

    /// <summary>
    /// The lookup only searches this object's first child, so it finds an instance only if it sits
    /// there. With duplicate names, Find returns the first match.
    /// </summary>
    public void DeleteInventoryItem(InventoryItems _deleteItem)
    {
        Destroy(gameObject.transform.GetChild(0).Find(_deleteItem.ItemName).gameObject);
        inventoryItems.Remove(_deleteItem);
	}

    /// <summary>
    /// Removes only the first entry of the given type.
    /// </summary>
    public void DeleteInventoryItem(ItemTypes.InventoryItemType _itemType)
    {
        for (int i = 0; i < inventoryItems.Count; i++)
        {
            if (inventoryItems[i].ItemType == _itemType)
            {
                DeleteInventoryItem(inventoryItems[i]);
                break;
            }
        }
    }

    public bool IsContainItem(ItemTypes.InventoryItemType _itemType)
    {
        for (int i = 0; i < inventoryItems.Count; i++)
        {
            if (inventoryItems[i].ItemType == _itemType)
            {
                return true;
            }
        }
        return false;
    }
	/// <summary>
	/// Hides the active item's highlight children and clears the selection, but leaves activeGlow
	/// as it is.
	/// </summary>
	public void off_item()
	{
		if (ActiveItem != null)
		{
			ActiveItem.ItemGameObject.transform.GetChild(1).gameObject.SetActive(false);
			ActiveItem.ItemGameObject.transform.GetChild(2).gameObject.SetActive(false);
			if (ActiveItem.ItemGameObject.transform.childCount > 3)
			{
				ActiveItem.ItemGameObject.transform.GetChild(3).gameObject.SetActive(false);
			}
		}
		ActiveItem = null;
	}
	public void SetActiveItem(InventoryItems _activeItem)
	{
		// Reselecting the current item does nothing. Otherwise the old item's children 1 to 3 are
		// hidden before the new item's are shown, and the childCount check allows child 3 to be
		// missing.
		if (ActiveItem != null)
		{
			if (ActiveItem != _activeItem)
			{
				ActiveItem.ItemGameObject.transform.GetChild(1).gameObject.SetActive(false);
				ActiveItem.ItemGameObject.transform.GetChild(2).gameObject.SetActive(false);
				if (ActiveItem.ItemGameObject.transform.childCount > 3)
				{
					ActiveItem.ItemGameObject.transform.GetChild(3).gameObject.SetActive(false);
				}

				ActiveItem = _activeItem;

				ActiveItem.ItemGameObject.transform.GetChild(1).gameObject.SetActive(true);
				ActiveItem.ItemGameObject.transform.GetChild(2).gameObject.SetActive(true);
				if (ActiveItem.ItemGameObject.transform.childCount > 3)
				{
					ActiveItem.ItemGameObject.transform.GetChild(3).gameObject.SetActive(true);
				}

				activeGlow.transform.position = ActiveItem.ItemGameObject.transform.GetChild(0).transform.position;
			}
		}
		else
		{
			ActiveItem = _activeItem;

			ActiveItem.ItemGameObject.transform.GetChild(1).gameObject.SetActive(true);
			ActiveItem.ItemGameObject.transform.GetChild(2).gameObject.SetActive(true);
			if (ActiveItem.ItemGameObject.transform.childCount > 3)
			{
				ActiveItem.ItemGameObject.transform.GetChild(3).gameObject.SetActive(true);
			}

			activeGlow.transform.position = ActiveItem.ItemGameObject.transform.GetChild(0).transform.position;
		}
    }

    public void SetActiveItem(GameObject _activeItem)
    {
        for (int i = 0; i < inventoryItems.Count; i++)
        {
            if (inventoryItems[i].ItemGameObject == _activeItem)
            {
                SetActiveItem(inventoryItems[i]);
                break;
            }
        }
    }

    /// <summary>
    /// Unlike the entry overload, this one does not hide the previous active item's children.
    /// ActiveItem calls it right after deleting both combined entries.
    /// </summary>
    public void SetActiveItem(ItemTypes.InventoryItemType _itemType)
    {
        for (int i = 0; i < inventoryItems.Count; i++)
        {
            if (inventoryItems[i].ItemType == _itemType)
            {
				ActiveItem = inventoryItems[i];

				ActiveItem.ItemGameObject.transform.GetChild(1).gameObject.SetActive(true);
				ActiveItem.ItemGameObject.transform.GetChild(2).gameObject.SetActive(true);
				if (ActiveItem.ItemGameObject.transform.childCount > 3)
				{
					ActiveItem.ItemGameObject.transform.GetChild(3).gameObject.SetActive(true);
				}

				activeGlow.transform.position = ActiveItem.ItemGameObject.transform.GetChild(0).transform.position;
				break;
            }
        }
    }

    /// <summary>
    /// When nothing matches, it returns a new empty entry rather than null. Its types default to
    /// none, so callers' type comparisons still run.
    /// </summary>
    public InventoryItems GetItemByGameObject(GameObject _itemGameObject)
    {
        InventoryItems tempItem = new InventoryItems();
        for (int i = 0; i < inventoryItems.Count; i++)
        {
            if (inventoryItems[i].ItemGameObject == _itemGameObject)
            {
                tempItem = inventoryItems[i];
                break;
            }
        }
        return tempItem;
    }
	
	/// <summary>
	/// Turning off raycastTarget on each icon image stops the icons from receiving clicks while the
	/// full view is open.
	/// </summary>
	public void AllItemsEnable(bool enable)
	{
		for (int i = 0; i < inventoryItems.Count; i++)
		{
			inventoryItems[i].ItemGameObject.transform.GetChild(0).GetComponent<Image>().raycastTarget = enable;
		}
		activeGlow.SetActive(enable);
	}

	/// <summary>
	/// The panel Image's enabled state serves as the current-page flag, and switching back to the
	/// inventory page shows the glow only if there are items.
	/// </summary>
	public void ChangePage() {
		if (GetComponent<Image> ().enabled) {
			GetComponent<Image> ().enabled = false;
			transform.GetChild (0).gameObject.SetActive (false);
			registryPage.SetActive (true);
			helpTips.SetActive (false);
			activeGlow.SetActive (false);
			inventoryBtn.GetComponent<Button> ().interactable = true;
			registryBtn.GetComponent<Button> ().interactable = false;
		} else {
			GetComponent<Image> ().enabled = true;
			transform.GetChild (0).gameObject.SetActive (true);
			registryPage.SetActive (false);
			helpTips.SetActive (true);
			activeGlow.SetActive (inventoryItems.Count != 0);
			inventoryBtn.GetComponent<Button> ().interactable = false;
			registryBtn.GetComponent<Button> ().interactable = true;
		}
	}
}
