/*
 * Lists every item type and lets a scene object set its own type, its combine partner and the
 * combined result in the inspector.
 */
using UnityEngine;

public class ItemTypes : MonoBehaviour
{
	public enum InventoryItemType
	{
		none,
		keyCasket,
		keyRoom,
		book,
		scroll,
		casket,
		train_key_101,
		train_key_102,
		train_key_103,
		train_key_104,
		train_key_105,
		train_key_106,
		key_school,
		chalk
	}
	public InventoryItemType combineItem;
	public InventoryItemType resultItem;
	public InventoryItemType itemType = InventoryItemType.keyCasket;

}
