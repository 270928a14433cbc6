/*
 * Plays footstep sounds from a coroutine that Start launches and that loops for the object's
 * lifetime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class shagi : MonoBehaviour {
    public AudioSource fonMusic;

    public static AudioClip AC;
    public CharacterController controller;
    public AudioClip[] Shagi;
    public AudioClip[] MostWater;
    public float Speed;


    IEnumerator Start()
    {
        while (true)
        {
            
            if (controller.isGrounded)
            {
                // When the controller is grounded and moving faster than 1 unit per second, a
                // random step clip plays and the loop waits Speed seconds, which sets the step
                // rhythm. Otherwise it checks again next frame.
                if (controller.velocity.magnitude > 1)
                {
                    fonMusic.clip = Shagi[Random.Range(0, Shagi.Length)];

                fonMusic.PlayOneShot(fonMusic.clip, 100.5f);
                    
                  

                    yield return new WaitForSeconds(Speed);
                    continue;
                }
            }
            yield return 0;
        }
    }
}
