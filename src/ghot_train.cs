/*
 * Turns the player camera toward a ghost while fading the background music. After three seconds,
 * or at once when a Player enters the trigger, it restores the volume and destroys the ghost.
 */
using UnityEngine;

public class ghot_train : MonoBehaviour
{
    public GameObject Ghost;
    public Transform CameraPlayer;
    public Transform Ghost_P;
    public AudioSource fonMusic;

    float timer;


    void Update () {
        timer+=Time.deltaTime*1;
        CameraPlayer.LookAt(Ghost_P);
        fonMusic.volume -=Time.deltaTime*0.5f;
            if(timer >=3)
            {
                // From three seconds on, this runs every frame and cancels the fade above.
                fonMusic.volume = 0.35f;
                Destroy(Ghost);
            }
    }


    void OnTriggerEnter(Collider theCollision){
        if(theCollision.GetComponent<Collider>().tag == "Player")
        {
            // Update's timed end then puts the music back to 0.35 in this same frame.
            timer = 3;
            Destroy(Ghost);
        }
    }
}
