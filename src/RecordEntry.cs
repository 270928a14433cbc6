/*
 * Trigger placed in the scene that, when the Player enters, sets a localized notice from
 * PlayerPrefs "language" (0–4) and adds recordType to the journal page found through the player's
 * PointerController. It also plays the book sound and shows text_book, then after five seconds
 * hides the notice and destroys itself, so each entry is added once.
 */
using UnityEngine;
using UnityEngine.UI;

public class RecordEntry : MonoBehaviour
{
    public RecordTypes.RecordType recordType;

    private GameObject registryPage;
	
	public AudioClip book;
	public AudioSource fonMusic;
	public GameObject text_book;
	public Text text;
	private float timer;
	private bool timer_acrive;
	private string lang = "ru";
	/// <summary>
	/// Language values outside 0–4 leave text as it was set in the scene.
	/// </summary>
	private void upl()
	{
		//---------------------------------------------------
		if (PlayerPrefs.GetInt("language") == 0)
		{
			text.text = "Добавлена новая запись в журнал";
		}
		else
		if (PlayerPrefs.GetInt("language") == 1)
		{
			text.text = "New log entry added";
		}
		else
		if (PlayerPrefs.GetInt("language") == 2)
		{
			text.text = "Neuer Protokolleintrag hinzugefügt";
		}
		else
		if (PlayerPrefs.GetInt("language") == 3)
		{
			text.text = "Dodano nowy wpis w dzienniku";
		}
		else
		if (PlayerPrefs.GetInt("language") == 4)
		{
			text.text = "Додана нова запис у журнал";
		}
		
				//---------------------------------------------------
		if (PlayerPrefs.GetInt("language") == 0)
		{
			lang = "ru";
		}
		else
		if (PlayerPrefs.GetInt("language") == 1)
		{
			lang = "en";
		}
		else
		if (PlayerPrefs.GetInt("language") == 2)
		{
			lang = "de";
		}
		else
		if (PlayerPrefs.GetInt("language") == 3)
		{
			lang = "pl";
		}
		else
		if (PlayerPrefs.GetInt("language") == 4)
		{
			lang = "uk";
		}
	}
	private void Update()
	{
		if (timer_acrive)
		{
			timer += Time.deltaTime*1;
		}
		// timer counts seconds only while timer_acrive is set; on reaching 5 the notice hides and
		// this whole GameObject is destroyed.
		if (timer >= 5)
		{
			text_book.SetActive(false);
			timer_acrive = false;
			timer = 0;
			Destroy(this.gameObject);
		}
	}
    private void OnTriggerEnter(Collider coll)
    {
		// Blocks repeat triggers during the five-second notice.
		if (!timer_acrive)
		{
		if (coll.CompareTag("Player"))
		{
			upl();
            // Depends on the journal page being child index 2 of the inventory's transform, and on
            // the player collider carrying PointerController.
            registryPage = coll.gameObject.GetComponent<PointerController>().inventoryControl.transform.GetChild(2).gameObject;
            registryPage.GetComponent<RegistryContol>().AddRecord(recordType);
			Debug.Log(registryPage);
			
            fonMusic.clip = book;
            fonMusic.PlayOneShot(fonMusic.clip, 100.5f);
			
			text_book.SetActive(true);
			timer_acrive = true;
		}
    }
	}
}
