/*
 * Plain data record for one inventory entry. It pairs the instantiated UI object with its type,
 * the type it combines with and the type combining yields, and ShowItem logs all five fields to
 * the Unity console.
 */
using UnityEngine;

public class InventoryItems {

	/// <summary>
	/// Equals the instance's GameObject name, which deletion by entry relies on.
	/// </summary>
	private string itemName;
	private GameObject itemGameObject;
	private ItemTypes.InventoryItemType itemType;
	private ItemTypes.InventoryItemType combineType;
	private ItemTypes.InventoryItemType resultType;

	public string ItemName {
		get { return this.itemName; }
		set { this.itemName = value; }
	}

	public GameObject ItemGameObject {
		get { return this.itemGameObject; }
		set { this.itemGameObject = value; }
	}

	public ItemTypes.InventoryItemType ItemType {
		get { return this.itemType; }
		set { this.itemType = value; }
	}

	public ItemTypes.InventoryItemType CombineType {
		get { return this.combineType; }
		set { this.combineType = value; }
	}

	public ItemTypes.InventoryItemType ResultType {
		get { return this.resultType; }
		set { this.resultType = value; }
	}

	public void ShowItem() {
		Debug.Log ("Name=" + itemName + " GameObject=" + itemGameObject + " Type=" + itemType + " Combine=" + combineType + " Result=" + resultType );
	}

}
