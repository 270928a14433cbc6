/*
 * Periodically hides and shows a ghost sprite with its sound, placing it at one of eleven fixed
 * local positions each time it appears. A timer keeps it hidden until 90 seconds pass, shows it
 * until 95, then restarts from zero. A Player entering the trigger resets the timer, which hides
 * the ghost again.
 */
using UnityEngine;

public class ghost_train_shalit : MonoBehaviour
{
    float timer;
    public SpriteRenderer Ghost;
    public AudioSource Sound;
    int position;
    /// <summary>
    /// True while the ghost is hidden, so the first visible frame picks a new position and later
    /// frames keep it.
    /// </summary>
    bool random;

    void OnTriggerEnter(Collider theCollision) {
        if(theCollision.GetComponent<Collider>().tag == "Player")
        {
            timer = 0;
        }
    }

    void Update () {
        if(timer <= 90)
        {
            timer+=Time.deltaTime*1;
            Ghost.enabled = false;
            Sound.enabled = false;
            random = true;
        }
        else{
            if(random)
            position = Random.Range(1, 12);
                // Runs on every visible frame, not only under the if above, so the position is
                // drawn once per appearance.
                random = false;
                switch(position)
                {
                    case 1:
                        transform.localPosition = new Vector3(8.06665f, 7.00063f, 1.79647f);
                    break;
                    case 2:
                        transform.localPosition = new Vector3(14.421f, 7.00063f, 1.79647f);
                    break;
                    case 3:
                        transform.localPosition = new Vector3(29.369f, 7.00063f, 1.79647f);
                    break;
                    case 4:
                        transform.localPosition = new Vector3(45.762f, 7.00063f, 1.79647f);
                    break;
                    case 5:
                        transform.localPosition = new Vector3(58.461f, 7.00063f, 1.79647f);
                    break;
                    case 6:
                        transform.localPosition = new Vector3(87.445f, 7.00063f, 1.79647f);
                    break;
                    case 7:
                        transform.localPosition = new Vector3(81.082f, 1.401f, 1.8f);
                    break;
                    case 8:
                        transform.localPosition = new Vector3(73.365f, 1.401f, 1.8f);
                    break;
                    case 9:
                        transform.localPosition = new Vector3(51.348f, 1.401f, 1.8f);
                    break;
                    case 10:
                        transform.localPosition = new Vector3(40.525f, 1.401f, 1.8f);
                    break;
                    case 11:
                        transform.localPosition = new Vector3(33.179f, 1.401f, 1.8f);
                    break;
                }
            timer+=Time.deltaTime*1;
            Ghost.enabled = true;
            Sound.enabled = true;
            // The ghost stays visible for about five seconds, from 90 to 95, before the timer
            // wraps to zero.
            if(timer>=95)
            {
                timer = 0;
            }
        }
    }
}
