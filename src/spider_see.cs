/*
 * Catches the player staying in this trigger while the flashlight is on, and spends one life from
 * the UIControl count. It freezes look and movement on joymove, stops the spider script and its
 * Animator, hides the HUD and shows the death screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class spider_see : MonoBehaviour
{

    public Light flashlight;
    public GameObject MoveJoy;
    public GameObject invt;
    public GameObject take;
    public GameObject lights;
    public GameObject Spider;
    public GameObject dead_spy;
    public GameObject menubtn;
    public GameObject conbtn;

    public Transform spiders;
    public Transform playeer;
    public Camera Playeer_cam;
    public AudioClip See;
    public AudioSource fonMusic;
    public UIControl live_now;

    public GameObject joymove;

    public Text popitok;


    private float speed = 10.0f;


    void OnTriggerStay(Collider theCollision)
    {

        // The flashlight is turned off below, so this fires once per contact with the light on,
        // not on every physics step of the stay.
        if (theCollision.GetComponent<Collider>().tag == "Player" && flashlight.enabled)
        {
            Handheld.Vibrate();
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
            flashlight.enabled = false;
            Spider.GetComponent<spider>().enabled = false;
            Spider.GetComponent<Animator>().enabled = false;
            joymove.GetComponent<MoveController>().enabled = false;
            Playeer_cam.enabled = true;
            MoveJoy.SetActive(false); 
            invt.SetActive(false);
            take.SetActive(false); 
            lights.SetActive(false);
            dead_spy.SetActive(true);
            menubtn.SetActive(true);
            // If 1 life remained before the hit, 0 are left, and conbtn is hidden.
            if (live_now.live >= 1)
            {
                conbtn.SetActive(true);
            }
            else
            {
                conbtn.SetActive(false);
            }
            // Inside OnTriggerStay, Time.deltaTime is the physics step, so with 0.02 s the object
            // jumps 0.2 of the way toward the player.
            transform.position = Vector3.Lerp(spiders.transform.position, playeer.transform.position, Time.deltaTime * speed);

            playeer.LookAt(spiders);
            Handheld.Vibrate();
        }

    }
}
