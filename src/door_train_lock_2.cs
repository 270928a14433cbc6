/*
 * Fires when the player enters. It plays the door's close animation and a one-shot sound, shows
 * language entry 12 in desc, and activates the ghost if ghost_go is set.
 */
using UnityEngine;

public class door_train_lock_2 : MonoBehaviour {
    public GameObject door;
    public GameObject ActiveGhost;
    
    public bool ghost_go = true;
    public AudioClip See;
    public AudioSource fonMusic;
    public TextMesh desc;

    void OnTriggerEnter(Collider theCollision)
    {

        if (theCollision.GetComponent<Collider>().tag == "Player")
        {
            door.GetComponent<Animator>().Play("door_train_ghost_close");
            fonMusic.PlayOneShot(fonMusic.clip, 100.5f);
            desc.text = Object.FindObjectOfType<language>().text[12];

            if(ghost_go == true)
            {
                ActiveGhost.SetActive(true);
            }


            // Destroying its own GameObject keeps the trigger from firing a second time.
            Destroy(gameObject);
        }
    }
}
