using UnityEngine;

public class TimeScaleDependedAudio : MonoBehaviour
{
	public AudioSource AudioSource
	{
		get { return GetComponent<AudioSource>(); }
	}

	private void Update()
	{
		// Sounds slow down and speed up with the game.
		AudioSource.pitch = Time.timeScale;
	}
}
