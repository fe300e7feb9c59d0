/*
 * Plays two toilet clips on its own voiceSource field: ToireTouch and ToireCover each assign a
 * clip and call Play, so either one cuts off the other.
 */
using UnityEngine;

//トイレでの音を再生する

public class SEToiret : MonoBehaviour
{
    //音の定義
    public AudioClip toireTouch;
    public AudioClip toireCover;

    public AudioSource voiceSource;//ロード
    
    public void ToireTouch()
    {
        this.voiceSource.clip = toireTouch;
        this.voiceSource.Play();
    }

    public void ToireCover()
    {
        this.voiceSource.clip = toireCover;
        this.voiceSource.Play();
    }
}
