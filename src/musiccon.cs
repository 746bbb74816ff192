/*
 * Plays background music from one of three clips chosen at random. It keeps the music going by
 * replaying the clip whenever a coroutine timed to the clip's length finishes. next moves to the
 * following clip in the order 1, 2, 3, 1. The saved yinyue setting decides whether the music
 * starts at volume 0.5 or muted.
 */
using UnityEngine;
using System.Collections;

public class musiccon : MonoBehaviour
{
    public AudioClip music1;
    public AudioClip music2;
    public AudioClip music3;
    AudioSource back;
    System.Random r;
    private bool isbofang;
    // Use this for initialization
    void Start()
    {
        r = new System.Random((int)System.DateTime.Now.Ticks);
        back = GetComponent<AudioSource>();
        int yinyue = PlayerPrefs.GetInt("yinyue", -1);
        // A missing key (default -1) is treated as music on and saved as 5; any other value mutes.
        if (yinyue==5||yinyue==-1)
        {
            PlayerPrefs.SetInt("yinyue", 5);
            back.volume = 0.5f;
        }
        else
        {
            back.volume = 0;
        }
        int track = r.Next(1, 4);
        if (track == 1)
        {
            back.clip = music1;
        }
        else if (track == 2)
        {
            back.clip = music2;
        }
        else
        {
            back.clip = music3;
        }
        PlayClipData(new AudioCallBack(repeatPlay));
    }
    public void next()
    {
        if (back.clip == music1)
        {
            back.clip = music2;
        }
        else if (back.clip == music2)
        {
            back.clip = music3;
        }
        else if (back.clip == music3)
        {
            back.clip = music1;
        }
        // Stopping coroutines first cancels the pending callback for the old clip so it cannot
        // restart playback early.
        StopAllCoroutines();
        PlayClipData(new AudioCallBack(repeatPlay));

    }
    public void repeatPlay()
    {
        PlayClipData(new AudioCallBack(repeatPlay));
    }
    public void PlayClipData(AudioCallBack callback)
    {
        back.Play();
        StartCoroutine(DelayedCallback(back.clip.length, callback));
    }
    public delegate void AudioCallBack();
    IEnumerator DelayedCallback(float time, AudioCallBack callback)
    {
        yield return new WaitForSeconds(time);
        callback();
    }
    public void CloseYinYue(bool isOn)
    {
        // Only the volume changes; the yinyue key is not written.
        if(isOn)
        {
            back.volume = 0.5f;
        }
        else
        {
            back.volume = 0;
        }
    }
    public void CloseYinXiao(bool isOn)
    {

    }

}
