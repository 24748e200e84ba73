/*
 * Plays one randomly chosen clip from Clips as a one-shot on AudioSource, unless sound is switched
 * off in GameOptions.
 */
using UnityEngine;

public class RandomAudio : TimeScaleDependedAudio
{
    private string _path;

    public AudioClip[] Clips;

    public void Play(float volumeScale = 1.0f)
    {
        if (!GameOptions.instance.isOnSound)            
           return;

        AudioSource.PlayOneShot(Clips[Random.Range(0, Clips.Length)], volumeScale);
    }

}
