/*
 * Runs the in-game HUD for one scene. Each frame, Update drains or recharges the flashlight charge
 * held in light_time, then sets fonar intensity, vok range and the light button tint from it.
 * Update also counts spider_time up to activate the spider once. UI buttons call the public
 * methods: OpenInventory and CloseInventory freeze and restore the player's ViewController and
 * MoveController around the inventory panel, LightFlairOn toggles the flashlight, and ReloadGame
 * restarts at scene 0. Continuum and Continuum_con restart play after death at the checkpoint
 * chosen by con, moving the player and scp_173_g and swapping the death UI for the play UI.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

using UnityEngine.UI;

using GoogleMobileAds;
using GoogleMobileAds.Api;
using System;

public class UIControl : MonoBehaviour {
 //It`s function Panel _ UI
    public enum InventoryItemType
    {
        none = 0,
        keyCasket = 1,
        keyRoom = 2,
        book = 3,
        scroll = 4,
        casket = 5,
        train_key_102 = 6,
        train_key_106 = 7,
        key_school = 8,
        chalk = 9
    }
    private float ads_rands;
    private bool ads_showind;
    private float ads_timer;
    private int ads_timer_int;
    public bool ads_off;
    public GameObject player;
    public GameObject load_lv_train;
    public GameObject inventory;
    public GameObject pointer;
    public GameObject moveJoystick;
    public GameObject viewJoystick;
    public GameObject inventoryBtn;
    public GameObject actionBtn;
    public GameObject lightBtn;
    public GameObject spider;
    public GameObject MoveJoy;
    [SerializeField]
    public GameObject invt;

    [SerializeField]
    public GameObject take;
    [SerializeField]
    public GameObject lights;

    [SerializeField]
    public GameObject dead_spy;

    [SerializeField]
    public GameObject menubtn;
    [SerializeField]
    public GameObject continuue;

    [SerializeField]
    public GameObject scp_173_g;
    [SerializeField]
    public GameObject cube_close_door_train;

    [SerializeField]
    public GameObject cube_record_train_01;

    /// <summary>
    /// Counts up in seconds from its start value. When it reaches 660 the spider is activated, and
    /// the value is then parked at 665 so counting stops.
    /// </summary>
    private float spider_time;

    /// <summary>
    /// Flashlight charge in seconds. It falls by 1 per second while fonar is on and rises by 3 per
    /// second while fonar is off and the charge is at most 120.
    /// </summary>
    public float light_time = 35f;
    public int live = 5;
    public Light fonar;
    public Light vok;
    public AudioClip[] Shagi;
    public AudioSource fonMusic;
    /// <summary>
    /// Picks the checkpoint used by Continuum and Continuum_con. Values with no matching branch do
    /// nothing.
    /// </summary>
    public int con;

   public shit script_shit;

   public InventoryControl inventoryControl;



    public language ads;

    public InventoryControl close_int;
    public AudioClip[] open_inventory_sound;

    private void Start () {
     
        // The float overload returns a value from 300 to 600, so the spider appears roughly 60 to
        // 360 seconds after the scene starts.
        spider_time = UnityEngine.Random.Range(300, 600);
        Debug.Log(spider_time);
    }
    private void Update() {
        if (fonar.enabled)
        {
            light_time -= Time.deltaTime * 1f;
        }
        else if (fonar.enabled == false && light_time <= 120f)
        {
            light_time += Time.deltaTime * 3f;
        }
        // Once the charge reaches 1 or less, the light switches itself off. LightFlairOn can
        // switch it back on, but on the next frame this check turns it off again until the charge
        // is above 1.
        if (light_time <= 1f && fonar.enabled)
        {
            fonar.enabled = false;
            vok.range = 7f;
        }
        else if (light_time >= 61f && fonar.enabled == true)
        {
            fonar.intensity = 1f;
            vok.range = 12f;
        }
        else if ((light_time >=21f && fonar.enabled == true) &&(light_time<=60f))
        {
            fonar.intensity = 0.7f;
            vok.range = 10f;
        }
        else if (light_time <= 20f && fonar.enabled == true)
        {
            fonar.intensity = 0.4f;
            vok.range = 8f;
        }
        // The button tint follows the same thresholds whether the light is on or off, so it also
        // shows the recharge level.
        if(light_time >=61f)
        {
            lightBtn.GetComponent<Image>().color = new Color(255f, 255f, 255f, 0.5f);
        }
        else if ((light_time >= 21f) && (light_time <= 60f))
        {
            lightBtn.GetComponent<Image>().color = new Color(255f / 255f, 142f / 255f, 0f, 0.5f);
        }
        else if (light_time <= 20f)
        {
            lightBtn.GetComponent<Image>().color = new Color(255f, 0f, 0f, 0.5f);
        }

        // The one-unit window catches the counter on the frame it crosses 660.
        if (spider_time >= 660f && spider_time <= 661f)
        {
            spider.SetActive(true);

            spider_time = 665f;
        }
        else if (spider_time != 665f)
        {
            spider_time += Time.deltaTime * 1;
        }
    }
    
    public void OpenInventory()
    {
        // Each controller's flag is cleared and its stop method is called before the component is
        // disabled, so movement and view input stop immediately rather than continuing from the
        // last frame.
        player.GetComponent<ViewController>().active_vies = false;
        player.GetComponent<ViewController>().stop_view();
        player.GetComponent<ViewController>().enabled = false;

        player.GetComponent<MoveController>().active_walk = false;
        player.GetComponent<MoveController>().stop_run();
        player.GetComponent<MoveController>().enabled = false;

        inventoryBtn.SetActive(false);
        actionBtn.SetActive(false);
        pointer.SetActive(false);
        lightBtn.SetActive(false);
        inventory.SetActive(true);

        // The inventory is activated first so that CheckInventory runs on a live panel.
        inventory.GetComponent<InventoryControl>().CheckInventory();
        // open_inventory_sound needs at least two clips: index 0 is played here and index 1 by
        // CloseInventory.
        fonMusic.clip = open_inventory_sound[0];
        fonMusic.PlayOneShot(fonMusic.clip, 25f);
    }
    public void CloseInventory()
    {
        inventory.SetActive(false);
        close_int.off_item();
        player.GetComponent<ViewController>().active_vies = true;
        // No stop methods are called on the way back, because OpenInventory already stopped both
        // controllers. actionBtn is not reactivated here.
        player.GetComponent<ViewController>().enabled = true;
        player.GetComponent<MoveController>().active_walk = true;
        player.GetComponent<MoveController>().enabled = true;


        inventoryBtn.SetActive(true);
        pointer.SetActive(true);
        lightBtn.SetActive(true);
        fonMusic.clip = open_inventory_sound[1];
        fonMusic.PlayOneShot(fonMusic.clip, 25f);
    }

    public void TakeOrActiveObject()
    {
        player.GetComponent<PointerController>().TakeOrActiveObject();
    }

    public void LightFlairOn()
    {
        // The int overload of Random.Range excludes its upper bound, so any clip in Shagi can be
        // chosen. The array must not be empty.
        fonMusic.clip = Shagi[UnityEngine.Random.Range(0, Shagi.Length)];
        fonMusic.PlayOneShot(fonMusic.clip, 100.5f);
        if (fonar.enabled)
        {
            fonar.enabled = false;
            vok.range = 7f;
        }
        else
        {
            // Intensity and vok range are not set here. Update applies the tier for the current
            // charge on the next frame.
            fonar.enabled = true;
        }
    }

    public void ReloadGame()
    {
        // Loads the scene at build index 0.
        SceneManager.LoadScene(0);
    }
    public void Continuum()
    {
        if (con == 0)
        {
            // Both checkpoints show the ad before repositioning the player.
            ads.adv_show_now();
            player.transform.localPosition = new Vector3(193.16f, 150.18f, 144.72f);
            player.GetComponent<ViewController>().active_vies = true;
            player.GetComponent<ViewController>().stop_view();
            player.GetComponent<ViewController>().enabled = true;

            player.GetComponent<MoveController>().active_walk = true;
            player.GetComponent<MoveController>().stop_run();
            player.GetComponent<MoveController>().enabled = true;

            spider.GetComponent<Animator>().enabled = true;
            spider.GetComponent<spider>().enabled = true;
            scp_173_g.transform.localPosition = new Vector3(76.98f, 4.08f, 1.55f);
            // isStopped is only cleared on an agent that is active, enabled and stopped, so the
            // NavMeshAgent is not touched while scp_173_g is hidden or its agent is off.
            if (scp_173_g.activeInHierarchy && scp_173_g.GetComponent<NavMeshAgent>().enabled && scp_173_g.GetComponent<NavMeshAgent>().isStopped)
            {
                scp_173_g.GetComponent<NavMeshAgent>().isStopped = false;
            }
            scp_173_g.GetComponent<scp_173>().enabled = true;
            invt.SetActive(true);
            lights.SetActive(true);
            dead_spy.SetActive(false);
            menubtn.SetActive(false);
            continuue.SetActive(false);
        }
        else if (con == 1)
        {
            ads.adv_show_now();
            // Checkpoint 1 also reopens the train level and calls Destroy on the two cubes.
            // Destroy takes effect at the end of the frame.
            load_lv_train.SetActive(true);
            script_shit.number = 29f;
            script_shit.shit_active = true;
            Destroy(cube_close_door_train);
            Destroy(cube_record_train_01);
            player.transform.localPosition = new Vector3(204.28f, 120.004f, 144.81f);
            player.GetComponent<ViewController>().active_vies = true;
            player.GetComponent<ViewController>().stop_view();
            player.GetComponent<ViewController>().enabled = true;

            player.GetComponent<MoveController>().active_walk = true;
            player.GetComponent<MoveController>().stop_run();
            player.GetComponent<MoveController>().enabled = true;

            scp_173_g.transform.localPosition = new Vector3(76.98f, 4.08f, 1.55f);
            // Clearing kill before search_target lets scp_173 pick a target again after the death.
            scp_173_g.GetComponent<scp_173>().kill = false;
            scp_173_g.GetComponent<scp_173>().search_target();
            spider.GetComponent<Animator>().enabled = true;
            spider.GetComponent<spider>().enabled = true;
            scp_173_g.transform.localPosition = new Vector3(76.98f, 4.08f, 1.55f);
            if (scp_173_g.activeInHierarchy && scp_173_g.GetComponent<NavMeshAgent>().enabled && scp_173_g.GetComponent<NavMeshAgent>().isStopped)
            {
                scp_173_g.GetComponent<NavMeshAgent>().isStopped = false;
            }
            scp_173_g.GetComponent<scp_173>().enabled = true;
            invt.SetActive(true);
            lights.SetActive(true);
            dead_spy.SetActive(false);
            menubtn.SetActive(false);
            continuue.SetActive(false);
        }
    }
    public void Continuum_con()
    {
        if (con == 1)
        {
            load_lv_train.SetActive(true);
            // FindObjectOfType returns the first active door_train_lock_2 it finds, so one must
            // exist in the scene or this line throws.
            FindObjectOfType<door_train_lock_2>().ghost_go = false;
            // This path matches checkpoint 1 of Continuum without the ad, the view stop, the
            // spider restart or the scp_173 kill reset.
            player.transform.localPosition = new Vector3(204.28f, 120.004f, 144.81f);
            player.GetComponent<ViewController>().active_vies = true;
            player.GetComponent<ViewController>().enabled = true;

            player.GetComponent<MoveController>().active_walk = true;
            player.GetComponent<MoveController>().stop_run();
            player.GetComponent<MoveController>().enabled = true;

            scp_173_g.transform.localPosition = new Vector3(76.98f, 4.08f, 1.55f);
            if (scp_173_g.activeInHierarchy && scp_173_g.GetComponent<NavMeshAgent>().enabled && scp_173_g.GetComponent<NavMeshAgent>().isStopped)
            {
                scp_173_g.GetComponent<NavMeshAgent>().isStopped = false;
            }
            scp_173_g.GetComponent<scp_173>().enabled = true;
            invt.SetActive(true);
            lights.SetActive(true);
            dead_spy.SetActive(false);
            menubtn.SetActive(false);
            continuue.SetActive(false);
            script_shit.number = 29f;
            script_shit.shit_active = true;
            Destroy(cube_close_door_train);
            Destroy(cube_record_train_01);

        }
        else if (con == 2)
        {

        }
    }
}
