/*
 * Plays the tracks in array order and wraps back to the first. It starts the next clip whenever
 * the AudioSource is idle, but only while music is on and gameplay is not waiting.
 */
using UnityEngine;

public class MusicBox : MonoBehaviour {

	// Music
	public AudioClip[] track;
	private int currentID = -1;
	private AudioSource audioTrack;
    
    private GameOptions options;
	void Awake () {
		audioTrack = GetComponent<AudioSource>();
        options = FindObjectOfType<GameOptions>();
        audioTrack.clip = null;
	}

    void Update() 
    {
        if (!options.isOnMusic)
        {
            return;
        }

        if (GameplayControl.instance.isWaiting)
        {
            return;
        }
        if (audioTrack.isPlaying)
            return;

        // currentID starts at -1, so the first step plays track[0]. With three tracks the order is
        // 0, 1, 2, 0, and an empty array throws at the index below.
        currentID++;
        if (currentID >= track.Length)
            currentID = 0;
        audioTrack.clip = track[currentID];
        audioTrack.Play();
    }
}
