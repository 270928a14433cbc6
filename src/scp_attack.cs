/*
 * Handles the player touching this trigger, using the lives count kept on UIControl. It stops and
 * then disables the ViewController and MoveController on joymove. It also freezes the scp_a patrol
 * and the scp_see watcher, so nothing moves behind the death screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class scp_attack : MonoBehaviour {

    public GameObject MoveJoy;
    public GameObject invt;
    public GameObject take;
    public GameObject lights;
    public GameObject SCP;
    public GameObject dead_spy;
    public GameObject menubtn;
    public GameObject contbtn;
    public GameObject spc_see;
    public GameObject joymove;

    public Transform spiders;
    public Transform playeer;
    public AudioClip See;
    public AudioSource fonMusic;
    private bool look;
    public UIControl live_now;

    private float speed = 10.0f;

    public Text popitok;
   



    /// <summary>
    /// The player entering costs one life. Movement, look input, the chase and the HUD are
    /// switched off and the death screen is shown.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.tag != "Player") return;


        Handheld.Vibrate();
        // The count is stored on UIControl, not here. popitok shows it in parentheses, so 3 lives
        // become "(2)" after this hit.
        live_now.live -= 1;
        popitok.text = "(" + live_now.live + ")";

        joymove.GetComponent<ViewController>().active_vies = false;
        joymove.GetComponent<ViewController>().stop_view();
        joymove.GetComponent<ViewController>().enabled = false;

        joymove.GetComponent<MoveController>().active_walk = false;
        joymove.GetComponent<MoveController>().stop_run();
        joymove.GetComponent<MoveController>().enabled = false;


        fonMusic.clip = See;
        fonMusic.PlayOneShot(fonMusic.clip, 100.5f);
        SCP.GetComponent<scp_a>().enabled = false;
        spc_see.GetComponent<scp_see>().enabled = false;
        MoveJoy.SetActive(false); 
        invt.SetActive(false);
        take.SetActive(false); 
        lights.SetActive(false);
        dead_spy.SetActive(true);
        menubtn.SetActive(true);
        
        // Continue is offered only while a life remains: at 1 life, this hit leaves 0 and hides
        // contbtn.
        if (live_now.live >= 1)
        {
            contbtn.SetActive(true);
        }
        else
        {
            contbtn.SetActive(false);
        }
        
        look = true;
        // Turns the player and the creature to face each other.
        playeer.LookAt(spiders);
        spiders.LookAt(playeer);

    }


}
