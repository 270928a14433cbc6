/*
 * Runs a five-lever puzzle whose hidden total, number, is shown by a needle and unlocks a door at
 * exactly 29. Each lever pull arrives through the SendMessage(string) this class declares itself.
 * A pull moves the lever between 0 and 90 degrees and adds or subtracts that lever's weight of 50,
 * 30, 10, 80 or 110. Update polls number each frame, turns the needle, and on success plays the
 * unlock, opens the door, updates texts, saves a flag and removes the component. shit_active gates
 * both methods.
 */
using UnityEngine;
using UnityEngine.UI;

public class shit : MonoBehaviour
{
    public GameObject Strelka;
    public GameObject Door_open;
    public GameObject MainShit;
    public GameObject b_01_a;
    public GameObject b_02_a;
    public GameObject b_03_a;
    public GameObject b_04_a;
    public GameObject b_05_a;
    /// <summary>
    /// Lever flags: true pairs with a lever shown at 0 degrees and false with 90. b_01 starts true
    /// and the others false, matching the angles Start sets.
    /// </summary>
    private bool b_01 = true;
    private bool b_02;
    private bool b_03;
    private bool b_04;
    private bool b_05;
    public TextMesh door_text;
    public TextMesh main_door;
    public TextMesh duwn_colider;
    public Text menu;
    public Text continium;

    /// <summary>
    /// Running total the puzzle checks. It starts at 49, and every change is a whole number, so it
    /// stays integral and Update's == 29 test is exact.
    /// </summary>
    public float number = 49;
    /// <summary>
    /// Y angle given to the needle on every update.
    /// </summary>
    private float number2 = 90;

    public bool shit_active = true;
    public AudioClip[] claky;
    public AudioClip unlock;
    public AudioSource fonMusic;
    public UIControl ui_script;

    public GameObject Light;



    void Start()
    {
        // Sets each lever's starting angle to agree with its flag, whatever its pose in the scene.
        Quaternion b_01_r = b_01_a.transform.rotation;
        b_01_r.eulerAngles = new Vector3(0, 0f, 0f);
        b_01_a.transform.rotation = b_01_r;

        Quaternion b_02_r = b_02_a.transform.rotation;
        b_02_r.eulerAngles = new Vector3(90f, 0f, 0f);
        b_02_a.transform.rotation = b_02_r;

        Quaternion b_03_r = b_03_a.transform.rotation;
        b_03_r.eulerAngles = new Vector3(90f, 0f, 0f);
        b_03_a.transform.rotation = b_03_r;

        Quaternion b_04_r = b_04_a.transform.rotation;
        b_04_r.eulerAngles = new Vector3(90f, 0f, 0f);
        b_04_a.transform.rotation = b_04_r;

        Quaternion b_05_r = b_05_a.transform.rotation;
        b_05_r.eulerAngles = new Vector3(90f, 0f, 0f);
        b_05_a.transform.rotation = b_05_r;
    }


    /// <summary>
    /// Handles one pull of the lever named by the exact strings b_01 to b_05. Any other name still
    /// plays a click and reaches only the all-false check at the end.
    /// </summary>
    void SendMessage(string lever)
    {
        if (shit_active)
        {
            fonMusic.clip = claky[Random.Range(0, claky.Length)];
            fonMusic.PlayOneShot(fonMusic.clip, 100.5f);
            if (lever == "b_01")
            {
                if (b_01 == true)
                {
                    // The rotation uses the flag before it is flipped: true moves the lever to 90
                    // degrees, false moves it back to 0.
                    Quaternion a_01_r = b_01_a.transform.rotation;
                    a_01_r.eulerAngles = new Vector3(90f, 0f, 0f);
                    b_01_a.transform.rotation = a_01_r;
                }
                else
                {
                    Quaternion a_01_r = b_01_a.transform.rotation;
                    a_01_r.eulerAngles = new Vector3(0, 0f, 0f);
                    b_01_a.transform.rotation = a_01_r;
                }
              
                // Inside 1..99, a flag going from true to false adds the weight and going back
                // subtracts it; outside that range the signs are reversed. Example from the start:
                // 49 with b_01 true gives 99, then pulling b_02, which is false, gives 69.
                if (number >= 1 && number <= 99)
                {
                    if (b_01 == true)
                    {
                        number += 50;
                        b_01 = false;
                    }
                    else
                    {
                        number -= 50;
                        b_01 = true;
                    }

                }
                else
                {
                    if (b_01 == true)
                    {
                        number -= 50;
                        b_01 = false;
                    }
                    else
                    {
                        number += 50;
                        b_01 = true;
                    }


                }
            }

            else if (lever == "b_02")
            {
                if (b_02 == true)
                {
                    Quaternion a_02_r = b_02_a.transform.rotation;
                    a_02_r.eulerAngles = new Vector3(90f, 0f, 0f);
                    b_02_a.transform.rotation = a_02_r;
                }
                else
                {
                    Quaternion a_02_r = b_02_a.transform.rotation;
                    a_02_r.eulerAngles = new Vector3(0f, 0f, 0f);
                    b_02_a.transform.rotation = a_02_r;
                }

                if (number >= 1 && number <= 99)
                {
                    if (b_02 == true)
                    {
                        number += 30;
                        b_02 = false;
                    }
                    else
                    {
                        number -= 30;
                        b_02 = true;
                    }

                }
                else
                {
                    if (b_02 == true)
                    {
                        number -= 30;
                        b_02 = false;
                    }
                    else
                    {
                        number += 30;
                        b_02 = true;
                    }


                }
            }

            else if (lever == "b_03")
            {
                if (b_03 == true)
                {
                    Quaternion a_03_r = b_03_a.transform.rotation;
                    a_03_r.eulerAngles = new Vector3(90f, 0f, 0f);
                    b_03_a.transform.rotation = a_03_r;
                }
                else
                {
                    Quaternion a_03_r = b_03_a.transform.rotation;
                    a_03_r.eulerAngles = new Vector3(0f, 0f, 0f);
                    b_03_a.transform.rotation = a_03_r;
                }
                // With weight 10, pulling b_03 while it is false at 39 subtracts to 29, the unlock
                // value.
                if (number >= 1 && number <= 99)
                {
                    if (b_03 == true)
                    {
                        number += 10;
                        b_03 = false;
                    }
                    else
                    {
                        number -= 10;
                        b_03 = true;
                    }

                }
                else
                {
                    if (b_03 == true)
                    {
                        number -= 10;
                        b_03 = false;
                    }
                    else
                    {
                        number += 10;
                        b_03 = true;
                    }


                }
            }

            else if (lever == "b_04")
            {
                if (b_04 == true)
                {
                    Quaternion a_04_r = b_04_a.transform.rotation;
                    a_04_r.eulerAngles = new Vector3(90f, 0f, 0f);
                    b_04_a.transform.rotation = a_04_r;
                }
                else
                {
                    Quaternion a_04_r = b_04_a.transform.rotation;
                    a_04_r.eulerAngles = new Vector3(0f, 0f, 0f);
                    b_04_a.transform.rotation = a_04_r;
                }
                if (number >= 1 && number <= 99)
                {
                    if (b_04 == true)
                    {
                        number += 80;
                        b_04 = false;
                    }
                    else
                    {
                        number -= 80;
                        b_04 = true;
                    }

                }
                else
                {
                    if (b_04 == true)
                    {
                        number -= 80;
                        b_04 = false;
                    }
                    else
                    {
                        number += 80;
                        b_04 = true;
                    }


                }
            }


            else if (lever == "b_05")
            {
                if (b_05 == true)
                {
                    Quaternion a_05_r = b_05_a.transform.rotation;
                    a_05_r.eulerAngles = new Vector3(90f, 0f, 0f);
                    b_05_a.transform.rotation = a_05_r;
                }
                else
                {
                    Quaternion a_05_r = b_05_a.transform.rotation;
                    a_05_r.eulerAngles = new Vector3(0f, 0f, 0f);
                    b_05_a.transform.rotation = a_05_r;
                }
                // Weight 110 can carry number out of 1..99, after which later pulls use the
                // reversed signs. For example, 69 minus 110 gives -41, and a false b_04 then adds
                // 80 to reach 39.
                if (number >= 1 && number <= 99)
                {
                    if (b_05 == true)
                    {
                        number += 110;
                        b_05 = false;
                    }
                    else
                    {
                        number -= 110;
                        b_05 = true;
                    }

                }
                else
                {
                    if (b_05 == true)
                    {
                        number -= 110;
                        b_05 = false;
                    }
                    else
                    {
                        number += 110;
                        b_05 = true;
                    }


                }
            }

            // With every flag false, the total is forced to 99 whatever the pulls summed to.
            if (b_01 == false && b_02 == false && b_03 == false && b_04 ==false && b_05 == false)
            {
                number = 99;
            }
        }
    }
    void Update()
    {
        if (shit_active)
        {
            // An exact 29 unlocks. On that frame the needle code below still runs and sets the
            // needle to -21 degrees.
            if (number == 29)
            {
                fonMusic.PlayOneShot(unlock, 100.5f);
                Door_open.GetComponent<Animator>().Play("door_train_ghost_open");
                // Cleared before Destroy(this), which takes effect at the end of the frame, so no
                // lever pull is handled in the meantime.
                shit_active = false;
                // Replaces the door, menu and continue texts with entries 13, 17 and 18 of the
                // first language object found in the scene.
                door_text.text = Object.FindObjectOfType<language>().text[13];
                menu.text = Object.FindObjectOfType<language>().text[17];
                continium.text = Object.FindObjectOfType<language>().text[18];
                // Setting con on the UI script to 1 and the Save_game preference keeps the solved
                // state after this component is gone.
                ui_script.con = 1;
                PlayerPrefs.SetInt("Save_game", 1);

                Light.GetComponent<Animator>().Play("light_on");
                Destroy(this);
            }

            if (number >= 1 && number <= 99)
            {

                // Assigning eulerAngles replaces the whole rotation, so the value read from
                // Strelka has no effect, and the result goes to this object's transform. Pitch is
                // number - 50, so 1..99 maps to -49..49 degrees; for example, 69 gives 19.
                Quaternion strelka_r = Strelka.transform.rotation;
                strelka_r.eulerAngles = new Vector3(number - 50, number2, 0f);
                transform.rotation = strelka_r;
            }
            else
            {
                // Out of range, the needle is pinned at -60 degrees, past the in-range minimum of
                // -49.
                Quaternion strelka_r = Strelka.transform.rotation;
                strelka_r.eulerAngles = new Vector3(-60f, number2, 0f);
                transform.rotation = strelka_r;
            }
        }
    }
}
