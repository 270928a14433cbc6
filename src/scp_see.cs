/*
 * Pauses the scp_a patrol when any collider enters, with a 1 in 5 chance of not pausing. The
 * patrol resumes after 7 seconds or when the collider leaves.
 */
using UnityEngine;

public class scp_see : MonoBehaviour
{
    public GameObject scp;
 

    public Transform playeer;
    public Transform scp_tr;
    

    private bool look;
    private float rand_attack = 0;
    private float time = 0;

    void Update()
    {
       
        if(rand_attack >= 2)
        {
            time += Time.deltaTime * 1f;
            if(time >= 7)
            {
                scp.GetComponent<scp_a>().enabled = true;
            }
        }
       
    }



    void OnTriggerEnter(Collider other)
	{
        // Integer Random.Range(1, 6) gives 1 to 5; only 1 leaves the patrol running, and Update's
        // timer starts only for 2 and up.
        rand_attack = Random.Range(1, 6);
       if(rand_attack == 1)
       {
            
       }
        else
        {
            scp.GetComponent<scp_a>().enabled = false;
        }
        look = true;
    }
    void OnTriggerExit(Collider other)
    {
        scp.GetComponent<scp_a>().enabled = true;
        look = false;
        time = 0;
        rand_attack = 0;
    }
}
