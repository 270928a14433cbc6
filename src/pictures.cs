/*
 * Tracks how many secret pictures the player has found. Each call to picture adds one to the
 * count, writes the localized count out of 3, plays the horror sound, shows text_book and swaps
 * the chosen picture's material. Update then hides text_book after five seconds, and the third
 * call unlocks and opens secret_door.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class pictures : MonoBehaviour {

	public Material horror;
	public GameObject pic01;
	public GameObject pic02;
	public GameObject pic03;
	public GameObject text_book;
	public GameObject secret_door;

	public AudioClip horror_sound;
	public AudioSource fonMusic;

	public Text text;
	/// <summary>
	/// Rises by one on every call to picture, whatever picture number is passed.
	/// </summary>
	int secret = 0;

	float timer;
	bool timer_acrive;

	/// <summary>
	/// Chooses the message by the PlayerPrefs "language" value 0 to 4; any other value leaves the
	/// text unchanged.
	/// </summary>
	void upl() {
		if (PlayerPrefs.GetInt("language") == 0) {
			text.text = "Найден секрет " + secret + "/3";
		}
		else if (PlayerPrefs.GetInt("language") == 1) {
			text.text = "The secret is found " + secret + "/3";
		}
		else if (PlayerPrefs.GetInt("language") == 2) {
			text.text = "Das Geheimnis ist gefunden " + secret + "/3";
		}
		else if (PlayerPrefs.GetInt("language") == 3) {
			text.text = "Sekret zostaje znaleziony " + secret + "/3";
		}
		else if (PlayerPrefs.GetInt("language") == 4) {
			text.text = "Знайдений секрет " + secret + "/3";
		}
    }
	/// <summary>
	/// While the timer is active it adds real seconds each frame, so text_book stays visible for
	/// about five seconds after the last find; a new find before then keeps the elapsed time rather
	/// than restarting it.
	/// </summary>
	void Update() {
		if (timer_acrive==true) {
		   timer = timer + Time.deltaTime * 1.0f;
		}
		if (timer>=5.0f) {
		   text_book.SetActive(false);
		   timer_acrive = false;
		   timer = 0.0f;
		}
	}
	public void picture(int pic) {
		secret = secret + 1;
		upl ();
		fonMusic.clip = horror_sound;
		fonMusic.PlayOneShot(fonMusic.clip, 100.5f);
		text_book.SetActive(true);
		timer_acrive = true;
		// A pic value other than 1, 2 or 3 changes no material but still counts as a secret.
		if (pic==1) {
			pic01.GetComponent<Renderer>().material = horror;
		}
		if (pic==2) {
			pic02.GetComponent<Renderer>().material = horror;
		}
		if (pic==3) {
			pic03.GetComponent<Renderer>().material = horror;
		}
		// Matches only when the count is exactly 3, so further calls past three do not open the
		// door again.
		if (secret==3) {
			secret_door.GetComponent<trains_doors>().locked_now = false;
			secret_door.GetComponent<trains_doors>().opened_door();
		}
	}
}
