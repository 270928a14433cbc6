/*
 * Casts a ray each frame from the centre of the cached main camera. It hits only layer 8,
 * remembers the object hit and whether it lies within activeDistance, and shows the hover label
 * and action button for objects tagged ActiveObject that have children. The public
 * TakeOrActiveObject then acts only on that remembered state, so it depends on Update having run.
 * For an ActiveObject, it spends an inventory item if the object needs one and it is held.
 * Otherwise it dispatches on the object's GameObject name to the matching scene scripts and UI
 * toggles. For an object tagged TakeObject, it moves the item into the inventory and hides the
 * scene object.
 */
using UnityEngine;
using UnityEngine.UI;

public class PointerController : MonoBehaviour 
{
	///<summary>Дистанция луча</summary>
	public float distance;
	///<summary>Дистанция от игрока до объекта, на которую срабатывает взаимодействие</summary>
	public float activeDistance;
	/// <summary>
	/// RecordEntry also reads this field to reach the journal page, found at child 2 of this
	/// inventory's transform.
	/// </summary>
	public InventoryControl inventoryControl;
	private Camera playerCamera;
	private Ray ray;
	private RaycastHit hit;
	private GameObject hitGameObject;
	/// <summary>
	/// Normally child 1, the hover label; TakeOrActiveObject may point it at child 0 so that the
	/// next full miss hides that child instead.
	/// </summary>
	private GameObject labelGameObject;
	/// <summary>
	/// Child 0 of the hovered object; Update only stores and hides it, while TakeOrActiveObject
	/// shows child 0 through labelGameObject.
	/// </summary>
	private GameObject labelGameObject_0;
	/// <summary>
	/// Set on every layer-8 hit from hit.distance; a miss leaves the old value, which does no harm
	/// because hitGameObject is then null.
	/// </summary>
	private bool mayActiveObject = false;

	private RectTransform m_RectTransform;
				public Camera PlayerCam;
				public Camera UICamShkatulka;
				public GameObject player;
				public GameObject moveJoystick;
				public GameObject viewJoystick;
				public GameObject inventoryBtn;
				public GameObject actionBtn;
				public GameObject lightBtn;
				public GameObject shit;
				public GameObject UIPlayer;
				public GameObject Shkatulka;
				public pictures pic;
				public tumba tumba;
	
	void Start()
	{
		// Cached once, so later changes to which camera is main or enabled do not move where the
		// ray starts.
		playerCamera = Camera.main;
	}
	
	void Update()
	{
		// Viewport point (0.5, 0.5) is the centre of the screen.
		ray = playerCamera.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
		// The mask 1 << 8 limits hits to layer 8, so objects on other layers are passed through as
		// if absent; anything farther than distance counts as a miss.
		if (Physics.Raycast(ray, out hit, distance, 1 << 8))
		{
			//проверка объекта на расстояние
			if (hit.distance < activeDistance)
				mayActiveObject = true;
			else 
				mayActiveObject = false;
			
			// The comparison above is strict: with activeDistance 2, a hit at 1.5 allows use and a
			// hit at exactly 2 does not. The hit is remembered whatever its tag, so TakeObject
			// items are tracked here too.
			hitGameObject = hit.collider.gameObject;
			// A layer-8 hit that fails this test leaves the earlier labels and action button as
			// they were; only a full miss in the else branch clears them.
			if (hit.transform.childCount != 0 && hitGameObject.CompareTag("ActiveObject")) 
			{
				// Labels of the object the crosshair held before are hidden when it moves
				// straight onto another one.
				if (labelGameObject_0 != null && labelGameObject_0.transform.parent != hit.transform)
					labelGameObject_0.SetActive(false);
				if (labelGameObject != null && labelGameObject.transform.parent != hit.transform)
					labelGameObject.SetActive(false);
				// Child 0 is stored here only so it can be hidden later; child 1 is the label that
				// is shown on hover.
				labelGameObject_0 = hitGameObject.transform.GetChild(0).gameObject; //создание объекта подписи
				labelGameObject = hitGameObject.transform.GetChild(1).gameObject; //создание объекта подписи
				labelGameObject.SetActive(true); //активация подписи
				actionBtn.SetActive(true); //активация кнопки
			}					
		}
		else
		{
			hitGameObject = null; //как только прицел смещается от объекта, hitGameObject отправляется в null 
			if (labelGameObject != null)//если в записи есть игровой объект, то он меняется на null, при условии, что в исходных данных уже есть запись 
			{ 			
				labelGameObject.SetActive(false);
				labelGameObject = null; 
				actionBtn.SetActive(false);
			}
			if (labelGameObject_0 != null)
			{ 			
				labelGameObject_0.SetActive(false);
				labelGameObject_0 = null; 
				actionBtn.SetActive(false);
			}
		}
	}
	
	///<summary>
	///Использование объекта
	///</summary>
	public void TakeOrActiveObject()
	{
		// Does nothing unless the last Update left a hit; Unity's bool conversion also treats a
		// destroyed object as absent.
		if (hitGameObject)
		{
			// An ActiveObject out of range falls through to the TakeObject test and, lacking that
			// tag, is ignored. TakeObject items have no range check, so they can be taken anywhere
			// within distance.
			if (hitGameObject.CompareTag("ActiveObject") && mayActiveObject)
			{
				//предмет для активации
				if (inventoryControl.IsContainItem(hitGameObject.GetComponent<ActiveObject>()
					.itemForActivation))
				{
					//удаление этого предмета из инвентаря
					inventoryControl.DeleteInventoryItem(hitGameObject.GetComponent<ActiveObject>().itemForActivation);
					// The inventory is refreshed right after the deletion, before Activation runs
					// on the object.
					inventoryControl.UpdateInventory();
					hitGameObject.GetComponent<ActiveObject>().Activation();
					// Component.name is the GameObject's name, so this check and every dispatch
					// below match scene object names. Once train_door_01 is unlocked here, later
					// uses without the item reach the door branch instead.
					if (hitGameObject.GetComponent<ActiveObject>().name == "train_door_01")
					{
						trains_doors script = hitGameObject.GetComponent<trains_doors>();
						script.locked_now = false;
					}
				}

				else
				//--------------открытие ящика--------------------------
				if (hitGameObject.CompareTag("ActiveObject") && hitGameObject.GetComponent<ActiveObject>().name == "main_shit")
				{

					// PlayerCam.enabled doubles as the open/closed state. Disabled means the view
					// is open, so this call restores the camera, look, movement, the inventory and
					// light buttons, and the action button at (-4, 1).
					if (!PlayerCam.enabled)
					{
					PlayerCam.enabled = true;
					player.GetComponent<ViewController>().active_vies = true;
					player.GetComponent<ViewController>().stop_view();
					player.GetComponent<ViewController>().enabled = true;
					
					player.GetComponent<MoveController>().active_walk = true;
					player.GetComponent<MoveController>().stop_run();
					player.GetComponent<MoveController>().enabled = true;
					
   					inventoryBtn.SetActive(true);
					
					m_RectTransform = actionBtn.GetComponent<RectTransform>();
					m_RectTransform.anchoredPosition = new Vector2(-4, 1);
					
					lightBtn.SetActive(true);
			
					labelGameObject = hitGameObject.transform.GetChild(0).gameObject;
					labelGameObject.SetActive(false);
					
					shit.SetActive(false);
                  }
				  else
				  {
					// Opening freezes look and movement, moves the action button to (1, 100),
					// shows child 0 and enables shit; a second call while the same object is hit
					// takes the branch above.
					PlayerCam.enabled = false;
					player.GetComponent<ViewController>().active_vies = false;
					player.GetComponent<ViewController>().stop_view();
					player.GetComponent<ViewController>().enabled = false;
					
					player.GetComponent<MoveController>().active_walk = false;
					player.GetComponent<MoveController>().stop_run();
					player.GetComponent<MoveController>().enabled = false;
					
   					inventoryBtn.SetActive(false);
					
					m_RectTransform = actionBtn.GetComponent<RectTransform>();
					m_RectTransform.anchoredPosition = new Vector2(1, 100);
					
					lightBtn.SetActive(false);
			
					labelGameObject = hitGameObject.transform.GetChild(0).gameObject;
					labelGameObject.SetActive(true);
					
					shit.SetActive(true);
				  }
				}
				else
				//--------------открытие шкатулки--------------------------
				if (hitGameObject.CompareTag("ActiveObject") && hitGameObject.GetComponent<ActiveObject>().name == "train_shkatulka")
				{
					// Freezes look and movement the same way as above, then shows UIPlayer and
					// Shkatulka and switches to UICamShkatulka.
					PlayerCam.enabled = false;
					player.GetComponent<ViewController>().active_vies = false;
					player.GetComponent<ViewController>().stop_view();
					player.GetComponent<ViewController>().enabled = false;
					
					player.GetComponent<MoveController>().active_walk = false;
					player.GetComponent<MoveController>().stop_run();
					player.GetComponent<MoveController>().enabled = false;
				
					UIPlayer.SetActive(true);
					Shkatulka.SetActive(true);
					UICamShkatulka.enabled = true;
				}
				else
				//--------------Телефон--------------------------
				if (hitGameObject.CompareTag("ActiveObject") && hitGameObject.GetComponent<ActiveObject>().name == "Telephone_train")
				{
					PlayerCam.enabled = false;
					player.GetComponent<ViewController>().active_vies = false;
					player.GetComponent<ViewController>().stop_view();
					player.GetComponent<ViewController>().enabled = false;
					
					player.GetComponent<MoveController>().active_walk = false;
					player.GetComponent<MoveController>().stop_run();
					player.GetComponent<MoveController>().enabled = false;
				
					// The telephone component is enabled before active() is called on it.
					hitGameObject.GetComponent<telephone>().enabled = true;
					hitGameObject.GetComponent<telephone>().active();
				}
				else
				//------------------------все двери в поезде--------------------
				if (hitGameObject.CompareTag("ActiveObject") && hitGameObject.GetComponent<ActiveObject>().name == "door_train_enter"
				|| hitGameObject.CompareTag("ActiveObject") && hitGameObject.GetComponent<ActiveObject>().name == "door_102"
				|| hitGameObject.CompareTag("ActiveObject") && hitGameObject.GetComponent<ActiveObject>().name == "door_103"
				|| hitGameObject.CompareTag("ActiveObject") && hitGameObject.GetComponent<ActiveObject>().name == "door_104"
				|| hitGameObject.CompareTag("ActiveObject") && hitGameObject.GetComponent<ActiveObject>().name == "door_106"
				|| hitGameObject.CompareTag("ActiveObject") && hitGameObject.GetComponent<ActiveObject>().name == "door_train_in_01"
				|| hitGameObject.CompareTag("ActiveObject") && hitGameObject.GetComponent<ActiveObject>().name == "door_train_in_02"
				|| hitGameObject.CompareTag("ActiveObject") && hitGameObject.GetComponent<ActiveObject>().name == "door_train_in_03"
				|| hitGameObject.CompareTag("ActiveObject") && hitGameObject.GetComponent<ActiveObject>().name == "train_door_01")
				{
					// This list also includes train_door_01, which the item branch above unlocks
					// by clearing locked_now.
					trains_doors script = hitGameObject.GetComponent<trains_doors>();
					// While locked_now is set, the door only shows its child 0 label. Otherwise
					// locked is inverted before opened_door runs, so that call sees the new value.
					if (script.locked_now == false)
					{
						if (script.locked == true )
						{
							script.locked = false;
							script.opened_door();
						}
						else
						{
							script.locked = true;
							script.opened_door();
						}
					}
					else
					{
							labelGameObject = hitGameObject.transform.GetChild(0).gameObject; //активация подписи
							labelGameObject.SetActive(true);
					}
				}
				else
				//------------------------тумбы--------------------
				if (hitGameObject.CompareTag("ActiveObject") && hitGameObject.GetComponent<ActiveObject>().name == "tumba_01"
				||  hitGameObject.CompareTag("ActiveObject") && hitGameObject.GetComponent<ActiveObject>().name == "tumba_02"
				|| hitGameObject.CompareTag("ActiveObject") && hitGameObject.GetComponent<ActiveObject>().name == "tumba_03")
				{
					// The number taken from the name (1, 2 or 3) goes to the shared tumba field
					// before the lock check, so it is sent even while the object is locked_now.
					if (hitGameObject.GetComponent<ActiveObject>().name == "tumba_01")
					{
						this.tumba.numbers(1);
					}
					else
					if (hitGameObject.GetComponent<ActiveObject>().name == "tumba_02")
					{
						this.tumba.numbers(2);
					}
					else
					if (hitGameObject.GetComponent<ActiveObject>().name == "tumba_03")
					{
						this.tumba.numbers(3);
					}
					trains_doors script = hitGameObject.GetComponent<trains_doors>();
					if (script.locked_now == false)
					{
						if (script.locked == true)
						{
							script.locked = false;
							script.opened_tumba();
							// locked going from true to false plays the open clip, and false to
							// true plays the close clip, each right after opened_tumba.
							hitGameObject.GetComponent<Animator>().Play("train_open_tumba");
						}
						else
						{
							script.locked = true;
							script.opened_tumba();
							hitGameObject.GetComponent<Animator>().Play("train_close_tumba");
						}
					}
					else
					{
							labelGameObject = hitGameObject.transform.GetChild(0).gameObject; //активация подписи
							labelGameObject.SetActive(true);
					}
				}
				else
				//------------------------подберу ключ--------------------
				if (hitGameObject.CompareTag("ActiveObject") && hitGameObject.GetComponent<ActiveObject>().name == "key_class_room")
				{
					// Here tumba is the component on the hit object, not the tumba field used in
					// the branch above.
					tumba script = hitGameObject.GetComponent<tumba>();
					script.take_key();
				}
				else
				//------------------------выбран лабиринт--------------------
				if (hitGameObject.CompareTag("ActiveObject") && hitGameObject.GetComponent<ActiveObject>().name == "box_zagadga_floor")
				{
					labirint script = hitGameObject.GetComponent<labirint>();
					script.goback();
				}
				else
				//------------------------взаимодействие с картиной--------------------
				if (hitGameObject.CompareTag("ActiveObject") && hitGameObject.GetComponent<ActiveObject>().name == "picture_train_01"
				|| hitGameObject.CompareTag("ActiveObject") && hitGameObject.GetComponent<ActiveObject>().name == "picture_train_02"
				|| hitGameObject.CompareTag("ActiveObject") && hitGameObject.GetComponent<ActiveObject>().name == "picture_train_03")
				{
					// Disabling the collider removes the picture from the raycast, so it cannot be
					// hovered or used again.
					if (hitGameObject.GetComponent<ActiveObject>().name == "picture_train_01")
					{
						this.pic.picture(1);
						hitGameObject.GetComponent<Collider>().enabled = false;					
					}
					else
					if (hitGameObject.GetComponent<ActiveObject>().name == "picture_train_02")
					{
						this.pic.picture(2);
						hitGameObject.GetComponent<Collider>().enabled = false;					
					}
					else
					if (hitGameObject.GetComponent<ActiveObject>().name == "picture_train_03")
					{
						this.pic.picture(3);
						hitGameObject.GetComponent<Collider>().enabled = false;			
					}
				}
				else
				//------------------------выбрана стремянка --------------------
				if (hitGameObject.CompareTag("ActiveObject") && hitGameObject.GetComponent<ActiveObject>().name == "stremyanka")
				{
					// stremyanka is reached from two named objects: this one calls go_102 and
					// reshetka_01 calls go_105.
					stremyanka script = hitGameObject.GetComponent<stremyanka>();
					script.go_102();
				}
				else
				//------------------------выбрана решетка стремянка --------------------
				if (hitGameObject.CompareTag("ActiveObject") && hitGameObject.GetComponent<ActiveObject>().name == "reshetka_01")
				{
					stremyanka script = hitGameObject.GetComponent<stremyanka>();
					script.go_105();
				}
				else
				{
					// Any other ActiveObject, including one whose needed item is not held, logs
					// and shows its child 0 label.
					Debug.Log("Net predmeta");
					labelGameObject = hitGameObject.transform.GetChild(0).gameObject; //активация подписи
					labelGameObject.SetActive(true);
				}
				
			}
			else if (hitGameObject.CompareTag("TakeObject"))
			{
				Debug.Log("pitausya");
				//взят предмет из сцены
				//записывается его тип и удаление объекта в сцене
				ItemTypes itemScript = hitGameObject.GetComponent<ItemTypes>();
				// ItemTypes supplies the item, the item it combines with and the resulting item,
				// all passed unchanged to AddInventoryItem.
				var itemType = itemScript.itemType; //тип объекта

				var combineItem = itemScript.combineItem; //тип объекта для комбинирования
				var resultItem = itemScript.resultItem; //тип результирующего объекта
				
				//добавление нового предмета в инвентарь
				inventoryControl.AddInventoryItem(itemType, combineItem, resultItem);
				
				// The object is deactivated, not destroyed; an inactive object's collider is not
				// hit, so the next Update no longer finds it.
				hitGameObject.SetActive(false);
			}
		}
	}
}
