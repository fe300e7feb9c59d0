/*
 * Plays the footsteps clip through the assigned AudioSource, replacing its current clip, and can
 * stop playback.
 */
using UnityEngine;

public class footstepScript : MonoBehaviour
{
	public AudioClip footsteps;
	public AudioSource voiceSource;

	public void footstepsSound()
	{
		voiceSource.clip = footsteps;
		voiceSource.Play();
	}

	public void StopGameMusic()
	{
		voiceSource.Stop();
	}
}
