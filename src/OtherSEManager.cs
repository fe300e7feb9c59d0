/*
 * Plays one of three sound clips assigned in the Inspector through a single shared AudioSource, or
 * stops it. Each play method sets the clip before calling Play, so starting one sound cuts off
 * whatever that source was playing. StopGameMusic stops the current clip.
 */
using UnityEngine;

public class OtherSEManager : MonoBehaviour
{
    public AudioClip trap;
    public AudioClip eatSE;
    public AudioClip ThrowClassSE;
    public AudioSource otherSESource;


    public void trapSound()
    {
        otherSESource.clip = trap;
        otherSESource.Play();
        
    }
    
    public void ThrowClassSound()
    {
        otherSESource.clip = ThrowClassSE;
        otherSESource.Play();
        
    }

    
    public void eatSound()
    {
        otherSESource.clip = eatSE;
        otherSESource.Play();
        
    }
    
    public void StopGameMusic()
    {
        otherSESource.Stop();
    }
    
}
