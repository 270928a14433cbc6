/*
 * While a Player-tagged collider stays in this trigger, the player's height is pinned to 101.678,
 * keeping x and z.
 */
using UnityEngine;

public class teleport : MonoBehaviour {
    public Transform player;
    
    void OnTriggerStay(Collider theCollision)
    {

       
        if (theCollision.GetComponent<Collider>().tag == "Player")
        {
            player.transform.position = new Vector3 (player.transform.position.x, 101.678f, player.transform.position.z);
        }
    }
}
