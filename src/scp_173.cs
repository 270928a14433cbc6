/*
 * Drives a NavMeshAgent creature through patrol, idle, hiding and chase states, changing footstep
 * audio, background audio and animation at each switch. Update runs one of three modes. Kill mode
 * follows the player for 60 seconds. Patrol mode sweeps a raycast side to side to find doors,
 * waypoints and the player. Stopped mode has the creature either idle in place or hide at a preset
 * spot for at least 5 seconds. waiting parks the creature at a fixed spot and blocks the non-kill
 * logic until killed is called. timer_hiden is shared by the 60 s kill limit, the 25 s patrol roll
 * and the 5 s idle and hiding waits, and each of those checks sets it back to zero when it fires.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

public class scp_173 : MonoBehaviour
{
    /// <summary>
    /// SetDestination goes through this field, while the other agent calls fetch the NavMeshAgent
    /// with GetComponent each time.
    /// </summary>
    [SerializeField]
    private NavMeshAgent agent;

    /// <summary>
    /// Patrol waypoints. Update switches target to target2 on reaching the "target" collider and to
    /// target_now on reaching "target2". The creature also heads to target2 after a chase times out
    /// or after it leaves a hiding spot.
    /// </summary>
    public Transform target;
    public Transform target2;
    public Transform target_now;

    public Transform player;

    /// <summary>
    /// True while a chase started by a sighting is running. While it is set, the 25 s idle/hide
    /// roll is paused.
    /// </summary>
    public bool search_p;

    /// <summary>
    /// hiden marks the hiding form of the stopped state. search is true while patrolling and false
    /// while idling or hiding.
    /// </summary>
    public bool hiden;
    public bool search = true;

    /// <summary>
    /// Its collider is switched on when hiding starts and when a patrol sighting starts a chase. It
    /// is switched off when a chase times out, when hiding ends, and when killed or search_target
    /// run.
    /// </summary>
    public GameObject hide;

    RaycastHit hit;
    RaycastHit hit2;

    float theDistance;

    private float timer_see;

    private float timer_hiden;

    int rand_state;
    int rand_hiden;

    /// <summary>
    /// Shagi index 0 is the walking footstep clip and index 1 the chase clip. bg_audio index 0
    /// plays looping during patrol, and index 1 plays once when a chase starts.
    /// </summary>
    public AudioClip[] Shagi;
    public AudioSource fonMusic;

    public AudioClip[] bg_audio;
    public AudioSource fon_bg;



    public bool kill;

    /// <summary>
    /// While this is true, Update skips everything except kill mode. waiting sets it and killed
    /// clears it.
    /// </summary>
    public bool waiting_s;

    // Start is called before the first frame update

    void Start()
    {



        // Sends the agent toward the first waypoint; after this, Update handles every change of
        // destination.
        agent.SetDestination(target.position);

    }

    /// <summary>
    /// Parks the creature at a fixed point and leaves its agent stopped there while waiting_s keeps
    /// Update's patrol logic from running.
    /// </summary>
    public void waiting()
    {

        waiting_s = true;

        // The position is set while the agent is disabled, so the agent re-enables from this spot.
        gameObject.GetComponent<NavMeshAgent>().enabled = false;
        this.gameObject.transform.localPosition = new Vector3(76.98f, 4.08f, 1.55f);

        if (!gameObject.GetComponent < NavMeshAgent>().enabled)
         {

            // The agent must be enabled before isStopped is set.
            gameObject.GetComponent<NavMeshAgent>().enabled = true;
        }


        if (gameObject.GetComponent<NavMeshAgent>().enabled && !gameObject.GetComponent<NavMeshAgent>().isStopped)
        {
            gameObject.GetComponent<NavMeshAgent>().isStopped = true;
        }

    }

    /// <summary>
    /// Starts kill mode, in which Update re-aims the agent at the player every frame. timer_hiden
    /// is zeroed because kill mode reuses it as its 60 s limit. waiting_s is cleared so that Update
    /// resumes the patrol logic when kill mode ends.
    /// </summary>
    public void killed()
    {
        kill = true;

        waiting_s = false;


        timer_hiden = 0;

        // Resumes an agent that waiting, idling or a close sighting had stopped, so it can follow
        // the player.
        if (gameObject.GetComponent<NavMeshAgent>().isStopped)
        {
            gameObject.GetComponent<NavMeshAgent>().isStopped = false;
        }




        gameObject.GetComponent<NavMeshAgent>().speed = 2f;

        gameObject.GetComponent<Animator>().Play("Walking");

        fonMusic.clip = Shagi[0];
        fonMusic.Play();


        hide.GetComponent<Collider>().enabled = false;


    }

    /// <summary>
    /// Unlike the 5 s chase timeout in Update, this leaves speed, animation and audio as they are.
    /// </summary>
    public void search_target()
    {
        // Ends a chase as its 5 s timeout does, so the creature goes back to its patrol.
        search_p = false;
        hide.GetComponent<Collider>().enabled = false;
        target = target2;
        agent.SetDestination(target.position);
    }

    /// <summary>
    /// search_see is the sideways x component of the sweep ray, and search_see_bool is the
    /// direction it is moving. Update moves search_see back and forth so the ray scans left and
    /// right.
    /// </summary>
    float search_see;
    bool search_see_bool;






    // Update is called once per frame
    void Update()
    {
        // 1 << 1 is 2, so after inversion the mask selects every layer except layer 1. Only the
        // patrol sweep ray uses this mask.
        int layerMask = 1 << 1;
        layerMask = ~layerMask;



        // Kill mode re-aims the agent at the player's current position every frame.
        if (kill)
        {





            agent.SetDestination(player.position);


            timer_hiden += Time.deltaTime * 1f;

            // deltaTime is added every frame, so this fires after 60 seconds of kill mode. The
            // creature then returns to patrol and heads for target_now.
            if (timer_hiden >= 60)
            {

                timer_hiden = 0;



                kill = false;

                target = target_now;

                agent.SetDestination(target.position);

                if (GetComponent<NavMeshAgent>().enabled && GetComponent<NavMeshAgent>().isStopped)
                {
                    GetComponent<NavMeshAgent>().isStopped = false;
                }
               


                GetComponent<scp_173>().enabled = true;
            }
           


            // Local (0,0,2) gives a forward ray. The drawn line is 2 units long, but the raycast
            // has no length limit and no layer mask.
            Vector3 forward = transform.TransformDirection(new Vector3(0,0,2)) * 1f;

            Debug.DrawRay(transform.position, forward, Color.green);
            if (Physics.Raycast(transform.position, forward, out hit))
            {
                // && binds tighter than ||, so this is true when the hit is within 2 units and the
                // collider has one of the five listed names.
                if (hit.distance <= 2 && hit.collider.name == "door_106" || (hit.distance <= 2 && hit.collider.name == "door_train_in_01" || (hit.distance <= 2 && hit.collider.name == "door_train_in_02" || (hit.distance <= 2 && hit.collider.name == "door_train_in_03" || hit.distance <= 2 && hit.collider.name == "train_door_01"))))
                {

                    // These colliders must carry a trains_doors component. locked is set before
                    // opened_door, so a door is handled only once and later frames skip it while
                    // it stays locked.
                    if (!hit.collider.GetComponent<trains_doors>().locked)
                    {
                        if (hit.distance <= 2 && hit.collider.name == "door_106")
                        {
                            // Only these two doors also have their NavMeshObstacle turned off, so
                            // they no longer block the agent.
                            hit.collider.GetComponent<NavMeshObstacle>().enabled = false;
                        }
                            else if (hit.distance <= 2 && hit.collider.name == "train_door_01")
                        {
                            hit.collider.GetComponent<NavMeshObstacle>().enabled = false;
                        }

                        hit.collider.GetComponent<trains_doors>().locked = true;

                        hit.collider.GetComponent<trains_doors>().opened_door();

                    }
                }
            }


        }
        else
        {
            // While waiting_s is set, nothing below runs and the agent stays where waiting stopped
            // it.
            if (!waiting_s)
            {








                if (search)
                {
                    // The 25 s roll runs only when no chase is in progress.
                    if (!search_p)
                    {
                        timer_hiden += Time.deltaTime * 1f;

                        if (timer_hiden >= 25)
                        {
                            timer_hiden = 0;

                            // Random.Range with int arguments excludes the upper bound. Within 10
                            // units the roll is 50 to 99, so the creature always idles. Farther
                            // away the roll is 25 to 99, so 25 of the 75 values (one in three)
                            // send it into hiding and the rest make it idle.
                            if (Vector3.Distance(player.position, transform.position) <= 10)
                            {
                                rand_state = Random.Range(50, 100);
                            }
                            else
                            {
                                rand_state = Random.Range(25, 100);
                            }
                            if (rand_state >= 50)
                            {
                                // Idle: the agent stops in place and the footsteps go quiet. The
                                // search-false branch then counts 5 s before the creature walks
                                // again.
                                search = false;
                                gameObject.GetComponent<Animator>().Play("Indle");
                                gameObject.GetComponent<NavMeshAgent>().isStopped = true;

                                fonMusic.clip = Shagi[0];
                                fonMusic.Stop();


                            }

                            else
                            {

                                // Hiding disables the agent before the teleport below, in the same
                                // order that waiting uses.
                                hide.GetComponent<Collider>().enabled = true;
                                search = false;
                                hiden = true;
                                gameObject.GetComponent<Animator>().Play("Window_See");
                                gameObject.GetComponent<NavMeshAgent>().isStopped = true;
                                gameObject.GetComponent<NavMeshAgent>().enabled = false;

                                fonMusic.clip = Shagi[0];
                                fonMusic.Stop();

                                // Random.Range(1, 7) yields 1 to 6. Each value places the creature
                                // at a preset spot, turned 180 degrees about y.
                                rand_hiden = Random.Range(1, 7);
                                if (rand_hiden == 1)
                                {
                                    this.gameObject.transform.localPosition = new Vector3(24.122f, 1.015f, 0.617f);
                                    Quaternion rotation = this.gameObject.transform.rotation;
                                    rotation.eulerAngles = new Vector3(0, 180, 0);
                                    this.gameObject.transform.rotation = rotation;

                                }
                                else if (rand_hiden == 2)
                                {
                                    this.gameObject.transform.localPosition = new Vector3(36.929f, 1.015f, 0.617f);
                                    Quaternion rotation = this.gameObject.transform.rotation;
                                    rotation.eulerAngles = new Vector3(0, 180, 0);
                                    this.gameObject.transform.rotation = rotation;
                                }
                                else if (rand_hiden == 3)
                                {
                                    this.gameObject.transform.localPosition = new Vector3(40.659f, 1.015f, 0.617f);
                                    Quaternion rotation = this.gameObject.transform.rotation;
                                    rotation.eulerAngles = new Vector3(0, 180, 0);
                                    this.gameObject.transform.rotation = rotation;
                                }
                                else if (rand_hiden == 4)
                                {
                                    this.gameObject.transform.localPosition = new Vector3(47.84f, 1.015f, 0.617f);
                                    Quaternion rotation = this.gameObject.transform.rotation;
                                    rotation.eulerAngles = new Vector3(0, 180, 0);
                                    this.gameObject.transform.rotation = rotation;
                                }
                                else if (rand_hiden == 5)
                                {
                                    this.gameObject.transform.localPosition = new Vector3(53.246f, 1.015f, 0.617f);
                                    Quaternion rotation = this.gameObject.transform.rotation;
                                    rotation.eulerAngles = new Vector3(0, 180, 0);
                                    this.gameObject.transform.rotation = rotation;
                                }
                                else if (rand_hiden == 6)
                                {
                                    this.gameObject.transform.localPosition = new Vector3(65.422f, 1.015f, 0.617f);
                                    Quaternion rotation = this.gameObject.transform.rotation;
                                    rotation.eulerAngles = new Vector3(0, 180, 0);
                                    this.gameObject.transform.rotation = rotation;
                                }
                                else if (rand_hiden == 7)
                                {
                                    this.gameObject.transform.localPosition = new Vector3(65.422f, 1.015f, 0.617f);
                                    Quaternion rotation = this.gameObject.transform.rotation;
                                    rotation.eulerAngles = new Vector3(0, 180, 0);
                                    this.gameObject.transform.rotation = rotation;

                                }


                            }
                        }
                    }

                    // Moves search_see at 10 units per second and turns it around at about ±1, so
                    // one full left-right-left cycle takes about 0.4 s.
                    if (search_see_bool)
                    {
                        search_see += Time.deltaTime * 10f;

                        if (search_see >= 1)
                        {
                            search_see_bool = false;
                        }

                    }
                    else
                    {
                        search_see -= Time.deltaTime * 10f;
                        if (search_see <= -1)
                        {
                            search_see_bool = true;
                        }
                    }




                    // Example: a search_see of 1 gives local (1,0,3) scaled by 3, which is
                    // (3,0,9), a ray about 18 degrees right of forward. The cast has no length
                    // limit and ignores layer 1.
                    Vector3 forward = transform.TransformDirection(new Vector3(search_see,0,3)) * 3f;


                    Debug.DrawRay(transform.position, forward, Color.green);

                    if (Physics.Raycast(transform.position, forward, out hit,Mathf.Infinity,layerMask))
                    {
                        // Same precedence as in kill mode: the hit must be within 2 units and
                        // carry one of four door names. No NavMeshObstacle is changed here.
                        if (hit.distance <= 2 && hit.collider.name == "door_train_in_01" || (hit.distance <= 2 && hit.collider.name == "door_train_in_02" || (hit.distance <= 2 && hit.collider.name == "door_train_in_03" || hit.distance <= 2 && hit.collider.name == "door_train_enter")))
                        {


                            if (!hit.collider.GetComponent<trains_doors>().locked)
                            {




                                hit.collider.GetComponent<trains_doors>().locked = true;

                                hit.collider.GetComponent<trains_doors>().opened_door();

                            }
                        }
                    }


                    // The checks below test hit.collider for null before reading its name.
                    theDistance = hit.distance;
                    // Waypoints switch at 1 unit or less. Comparing target first stops the switch
                    // and its audio restart from repeating every frame while the ray stays on the
                    // same waypoint.
                    if (hit.collider != null && hit.distance <= 1 && hit.collider.name == "target" && target != target2)
                    {


                        target = target2;
                        agent.SetDestination(target2.position);

                        fonMusic.clip = Shagi[0];
                        fonMusic.Play();
                        Debug.Log(hit.collider.name);
                    }
                    else if (hit.collider != null && hit.distance <= 1 && hit.collider.name == "target2" && target != target_now)
                    {


                        target = target_now;
                        agent.SetDestination(target.position);
                        fonMusic.clip = Shagi[0];
                        fonMusic.Play();
                    }
                    else if (hit.collider != null && hit.distance >= 0 && hit.distance <= 5 && hit.collider.name == "Player")
                    {
                       
                        gameObject.GetComponent<NavMeshAgent>().speed = 3f;

                        gameObject.GetComponent<Animator>().Play("Walking_Attack");

                        fonMusic.clip = Shagi[1];
                        fonMusic.Play();

                        fon_bg.clip = bg_audio[1];
                        fon_bg.loop = false;
                        fon_bg.Play();

                        hide.GetComponent<Collider>().enabled = true;
                        target = player;
                        timer_see = 0;
                        search_p = true;

                    }
                    else if (hit.collider != null && hit.distance >= 0 && hit.distance <= 2 && hit.collider.name == "Player")
                    {
                        gameObject.GetComponent<NavMeshAgent>().isStopped = true;
                    }

                    // A chase ends 5 s after the last sighting. Example: if the player was last
                    // hit at t = 10 s, the creature turns toward target2 at about t = 15 s and
                    // returns to patrol speed, animation and audio.
                    if (search_p)
                    {


                        timer_see += Time.deltaTime * 1f;
                        if (timer_see > 5)
                        {
                            target = target2;
                            agent.SetDestination(target2.position);

                            search_p = false;

                            hide.GetComponent<Collider>().enabled = false;


                            gameObject.GetComponent<NavMeshAgent>().speed = 2f;

                            gameObject.GetComponent<Animator>().Play("Walking");

                            fonMusic.clip = Shagi[0];
                            fonMusic.Play();


                            fon_bg.clip = bg_audio[0];
                            fon_bg.loop = true;
                            fon_bg.Play();
                        }
                        else
                        {
                            // Until then the agent follows the player's live position every frame.
                            agent.SetDestination(player.position);
                        }

                    }
                }

                else
                {

                    // Stopped state: timer_hiden counts the time spent idle or hidden.
                    timer_hiden += Time.deltaTime * 1f;

                    if (hiden)
                    {

                        if (timer_hiden >= 5)
                        {
                            // While the player is 15 units or more away, the creature keeps hiding
                            // and the 5 s wait starts over. Once the player comes closer, the
                            // creature leaves its hiding spot.
                            if (Vector3.Distance(player.position, transform.position) >= 15)
                            {
                                timer_hiden = 0;

                            }
                            else
                            {
                                hiden = false;
                                // Leaving the hiding spot: the creature teleports to a fixed
                                // point, then its agent is re-enabled, restarted and sent toward
                                // target2. The target field itself is not changed.
                                this.gameObject.transform.localPosition = new Vector3(20.29f, 5.47f, 1.55f);
                                timer_hiden = 0;
                                search = true;
                                hide.GetComponent<Collider>().enabled = false;
                                gameObject.GetComponent<NavMeshAgent>().enabled = true;
                                gameObject.GetComponent<NavMeshAgent>().isStopped = false;
                                
                                gameObject.GetComponent<NavMeshAgent>().speed = 2f;

                                gameObject.GetComponent<Animator>().Play("Walking");

                                fonMusic.clip = Shagi[0];
                                fonMusic.Play();


                                fon_bg.clip = bg_audio[0];
                                fon_bg.loop = true;
                                fon_bg.Play();

                                agent.SetDestination(target2.position);
                            }
                        }

                    }
                    else
                    {



                        // Idle lasts 5 s, then patrol resumes. isStopped is cleared here because
                        // entering idle set it.
                        if (timer_hiden >= 5)
                        {
                            timer_hiden = 0;
                            search = true;
                            gameObject.GetComponent<NavMeshAgent>().isStopped = false;
                           
                            gameObject.GetComponent<NavMeshAgent>().speed = 2f;

                            gameObject.GetComponent<Animator>().Play("Walking");
                            fonMusic.clip = Shagi[0];
                            fonMusic.Play();


                            fon_bg.clip = bg_audio[0];
                            fon_bg.loop = true;
                            fon_bg.Play();
                        }


                        // While idle, the sweep is wider and slower: ±3 at 3 units per second,
                        // with a ray scaled by 1 and no layer mask. Example: a search_see of 3
                        // gives local (3,0,3), which is 45 degrees to the side.
                        if (search_see_bool)
                        {
                            search_see += Time.deltaTime * 3f;

                            if (search_see >= 3)
                            {
                                search_see_bool = false;
                            }

                        }
                        else
                        {
                            search_see -= Time.deltaTime * 3f;
                            if (search_see <= -3)
                            {
                                search_see_bool = true;
                            }
                        }






                        Vector3 forward2 = transform.TransformDirection(new Vector3(search_see,0,3)) * 1f;

                        Debug.DrawRay(transform.position, forward2, Color.green);

                        if (Physics.Raycast(transform.position, forward2, out hit2))
                        {
                            // A player within 5 units turns idle straight into a chase. search
                            // goes back to true, and timer_hiden is reset so the 25 s roll starts
                            // from zero once the chase ends.
                            if (hit2.distance >= 0 && hit2.distance <= 5 && hit2.collider.name == "Player")
                            {
                                gameObject.GetComponent<NavMeshAgent>().speed = 3f;

                                gameObject.GetComponent<Animator>().Play("Walking_Attack");
                                target = player;
                                timer_see = 0;
                                timer_hiden = 0;
                                search_p = true;
                                search = true;

                                gameObject.GetComponent<NavMeshAgent>().isStopped = false;

                                fonMusic.clip = Shagi[1];
                                fonMusic.Play();

                                fon_bg.clip = bg_audio[1];
                                fon_bg.loop = false;
                                fon_bg.Play();





                            }



                        }




                    }
                }
            }
        }




    }
}
