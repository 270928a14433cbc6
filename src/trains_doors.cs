/*
 * Plays door animations and sounds on an object that must carry both an Animator and an
 * AudioSource, which are looked up again on each call. Callers set locked_now, locked and
 * alternative beforehand, since nothing here changes them. opened_door reads those flags to pick
 * an animation state and a clip, while opened_tumba plays only the opened clip, with no flag check
 * and no animation.
 */
using UnityEngine;

public class trains_doors : MonoBehaviour
{

    /// <summary>
    /// While this is true, opened_door does nothing at all.
    /// </summary>
    public bool locked_now = true;
    public bool locked = false;
    public bool alternative = false;

    public AudioClip opened;
    public AudioClip close;

    public void opened_tumba()
    {
        gameObject.GetComponent<AudioSource>().clip = opened;
        gameObject.GetComponent<AudioSource>().PlayOneShot(gameObject.GetComponent<AudioSource>().clip, 100.5f);
    }
    public void opened_door()
    {
        if (!locked_now)
        {
            // In normal mode, locked true plays the open state with the opened clip, and false
            // plays the close state with the close clip.
            if (!alternative)
            {
                if (locked)
                {
                    gameObject.GetComponent<Animator>().Play("train_open_door");
                    gameObject.GetComponent<AudioSource>().clip = opened;
                    gameObject.GetComponent<AudioSource>().PlayOneShot(gameObject.GetComponent<AudioSource>().clip, 100.5f);
                }
                else
                {
                    gameObject.GetComponent<Animator>().Play("train_close_door");
                    gameObject.GetComponent<AudioSource>().clip = close;
                    gameObject.GetComponent<AudioSource>().PlayOneShot(gameObject.GetComponent<AudioSource>().clip, 100.5f);
                }
            }
            else
            {
                // Alternative mode swaps the two animation states, but the clip still follows
                // locked exactly as in normal mode.
                if (locked)
                {
                    gameObject.GetComponent<Animator>().Play("train_close_door");
                    gameObject.GetComponent<AudioSource>().clip = opened;
                    gameObject.GetComponent<AudioSource>().PlayOneShot(gameObject.GetComponent<AudioSource>().clip, 100.5f);
                }
                else
                {
                    gameObject.GetComponent<Animator>().Play("train_open_door");
                    gameObject.GetComponent<AudioSource>().clip = close;
                    gameObject.GetComponent<AudioSource>().PlayOneShot(gameObject.GetComponent<AudioSource>().clip, 100.5f);
                }
            }
        }


    }
}
