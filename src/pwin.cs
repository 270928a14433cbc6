/*
 * Runs an eight-tile sliding puzzle drawn on a UI panel and checks each frame whether it is
 * solved. Update reads each tile's anchored position. When all eight sit in their goal cells, it
 * gives control back to the player and hides the panel. It then shows an ad, adds the item
 * described by this object's ItemTypes component to the inventory, destroys the pyatnashki object
 * and plays a pickup sound. back leaves the puzzle the same way, but with no ad, item or sound.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class pwin : MonoBehaviour {

    /// <summary>
    /// Refilled from the tile objects at the start of every Update, so they hold no state between
    /// frames.
    /// </summary>
    RectTransform m_RectTransform_one;
	RectTransform m_RectTransform_two;
	RectTransform m_RectTransform_three;
	RectTransform m_RectTransform_four;
	RectTransform m_RectTransform_five;
	RectTransform m_RectTransform_six;
	RectTransform m_RectTransform_seven;
	RectTransform m_RectTransform_eight;

	public GameObject one;
	public GameObject two;
	public GameObject three;
	public GameObject four;
	public GameObject five;
	public GameObject six;
	public GameObject seven;
	public GameObject eight;
	public GameObject player;
	public GameObject ui;
	public GameObject panel;
	public GameObject camerapyat;
	public GameObject pyatnashki;
	public Camera ui_camera;
	public Camera PlayerCam;
	public InventoryControl inventoryControl;
	public language ads;
	public enum InventoryItemType
	{
		none=0,
		keyCasket=1,
		keyRoom=2,
		book=3,
		scroll=4,
		casket=5,
		train_key_102=6
	}
	public InventoryItemType itemType = InventoryItemType.keyCasket;

	public AudioClip Take_key;
	public AudioSource fonMusic;

	void Update() {
		m_RectTransform_one = one.GetComponent<RectTransform>();
		m_RectTransform_two = two.GetComponent<RectTransform>();
		m_RectTransform_three = three.GetComponent<RectTransform>();
		m_RectTransform_four = four.GetComponent<RectTransform>();
		m_RectTransform_five = five.GetComponent<RectTransform>();
		m_RectTransform_six = six.GetComponent<RectTransform>();
		m_RectTransform_seven = seven.GetComponent<RectTransform>();
		m_RectTransform_eight = eight.GetComponent<RectTransform>();
		// The solved layout puts tiles one to eight row by row on a 3x3 grid of 100-unit cells,
		// from (-100,100) at top left to (0,-100). The bottom-right cell (100,-100) is left empty.
		// The comparisons use exact float equality, so tiles must be placed on exactly these
		// values to count.
		if(m_RectTransform_one.anchoredPosition.x == -100f)
		{
			if(m_RectTransform_one.anchoredPosition.y == 100f)
			{
				if(m_RectTransform_two.anchoredPosition.x == 0f)
				{
					if(m_RectTransform_two.anchoredPosition.y == 100f)
					{
						if(m_RectTransform_three.anchoredPosition.x == 100f)
						{
							if(m_RectTransform_three.anchoredPosition.y == 100f)
							{
								if(m_RectTransform_four.anchoredPosition.x == -100f)
								{
									if(m_RectTransform_four.anchoredPosition.y == 0f)
									{
										if(m_RectTransform_five.anchoredPosition.x == 0f)
										{
											if(m_RectTransform_five.anchoredPosition.y == 0f)
											{
												if(m_RectTransform_six.anchoredPosition.x == 100f)
												{
													if(m_RectTransform_six.anchoredPosition.y == 0f)
													{
														if(m_RectTransform_seven.anchoredPosition.x == -100f)
														{
															if(m_RectTransform_seven.anchoredPosition.y == -100f)
															{
																if(m_RectTransform_eight.anchoredPosition.x == 0f)
																{
																	if(m_RectTransform_eight.anchoredPosition.y == -100f)
																	{
																		// Switches from the puzzle camera back to the player
																		// camera, then re-enables looking and walking. Each
																		// controller is reset through stop_view or stop_run
																		// before it is enabled again.
																		ui.SetActive(true);
																		ui_camera.enabled = false;
																		PlayerCam.enabled = true;
																		player.GetComponent<ViewController>().active_vies = true;
																		player.GetComponent<ViewController>().stop_view();
																		player.GetComponent<ViewController>().enabled = true;

																		player.GetComponent<MoveController>().active_walk = true;
																		player.GetComponent<MoveController>().stop_run();
																		player.GetComponent<MoveController>().enabled = true;
																		panel.SetActive(false);
																		ads.adv_show_now();

																		// Needs an ItemTypes component on this same
																		// GameObject; the item added comes from its fields
																		// rather than from this class's itemType field.
																		ItemTypes possibleResult = gameObject.GetComponent<ItemTypes>();
																		inventoryControl.AddInventoryItem(possibleResult.itemType, possibleResult.combineItem, possibleResult.resultItem);
																		Destroy (pyatnashki);
																		fonMusic.clip = Take_key;
																		fonMusic.PlayOneShot(fonMusic.clip, 25.0f);
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Leaves the puzzle unsolved, with the same camera and control restore as the solved branch
	/// but no ad, item or sound.
	/// </summary>
	public void back() {
		ui.SetActive(true);
		ui_camera.enabled = false;
		PlayerCam.enabled = true;
		player.GetComponent<ViewController>().active_vies = true;
		player.GetComponent<ViewController>().stop_view();
		player.GetComponent<ViewController>().enabled = true;

		player.GetComponent<MoveController>().active_walk = true;
		player.GetComponent<MoveController>().stop_run();
		player.GetComponent<MoveController>().enabled = true;
		panel.SetActive(false);
	}
}
