/*
 * Crossfades the background track once the player enters. Update lowers fonMusic's volume, swaps
 * in bg_sound[1] when the volume reads zero, then raises the volume back to a cap of 0.35.
 */
using UnityEngine;

public class bg_sounds : MonoBehaviour {

    public AudioClip[] bg_sound;
    public AudioSource fonMusic;
    public bool active_music;
    public bool active_music_re;

    void OnTriggerEnter(Collider other)
    {
       if(other.tag == "Player")
        {
            active_music = true;
            Debug.Log("train");
        }
    }

    private void Update()
    {
        if (active_music)
        {
            // Volume drops by 0.1 per second, so a track at 0.35 goes silent after about 3.5
            // seconds.
            fonMusic.volume -= Time.deltaTime * 0.1f;
            if(fonMusic.volume == 0)
            {
                active_music = false;
                fonMusic.clip = bg_sound[1];
                fonMusic.Play();
                active_music_re = true;
            }
        }
        else if(active_music_re)
        {
            fonMusic.volume += Time.deltaTime * 0.1f;
            if (fonMusic.volume >= 0.35f)
            {
                fonMusic.volume = 0.35f;
                active_music_re = false;
            }
        }
    }

}
