/*
 * Plays one of three background clips on the shared musicSource according to the stored StageNo,
 * and stops playback on request.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

    public AudioClip mainbgm;
    public AudioClip mainbgm2;
    public AudioClip mainbgm3;

    public AudioSource musicSource;

    public void MainBGM() {
        // Stages up to 5 use mainbgm, 6 to 10 use mainbgm2, and anything above 10 uses mainbgm3; a
        // missing StageNo key reads as 0 and so picks mainbgm.
        if (PlayerPrefs.GetInt("StageNo") <= 5) {
            mainSound();
        }else if(PlayerPrefs.GetInt("StageNo") <= 10) {
            main2Sound();
        }
        else {
            main3Sound();
        }
    }

    public void mainSound() {
        musicSource.clip = mainbgm;
        musicSource.Play();
    }

    public void main2Sound() {
        musicSource.clip = mainbgm2;
        musicSource.Play();
    }

    public void main3Sound() {
        musicSource.clip = mainbgm3;
        musicSource.Play();
    }

    public void StopGameMusic() {
        musicSource.Stop();

    }

}
