/*
 * Flags whether a Player-tagged collider is inside this trigger; any collider leaving clears it.
 */
using UnityEngine;

public class who_player : MonoBehaviour
{
    public bool is_this_player;
    void OnTriggerEnter(Collider theCollision)
    {
        if(theCollision.GetComponent<Collider>().tag == "Player")
        {
            is_this_player = true;
        }
    }
    void OnTriggerExit(Collider other)
    {
        is_this_player = false;
    }
}
