/*
 * Loads the scene when a UniRx timer of fadeTime seconds fires; the subscription is dropped, so
 * nothing here cancels it.
 */
using System;
using UniRx;
using UnityEngine.SceneManagement;

//シーン遷移を行うクラス（各シーンに一つ置く）
public class SceneNavigator : SingletonMonoBehaviour<SceneNavigator>
{
    //fadeTime秒たってから、指定したシーンを読み込む
    public void Change(string sceneName, float fadeTime)
    {
        Observable.Timer(TimeSpan.FromSeconds(fadeTime)).Subscribe(_ =>
        {
            SceneManager.LoadScene(sceneName);
        });
    }
}
