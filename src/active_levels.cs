/*
 * While a collider tagged Player stays in this trigger, train_loc is shown or hidden on every
 * physics step according to the train flag.
 */
using UnityEngine;

public class active_levels : MonoBehaviour {
    public bool train;
    public GameObject train_loc;
    
    void OnTriggerStay(Collider theCollision)
    {

        if (theCollision.GetComponent<Collider>().tag == "Player")
            {
            if (train == true)
            {
                train_loc.SetActive(true);
            }
            else
            {
                train_loc.SetActive(false);
            }
        }
    }
}
