/*
 * Sets up the difficulty menu and starts the first stage of the chosen difficulty. Start enables
 * the Normal button after 1 second and unlocks the other difficulties from saved PlayerPrefs keys.
 * A dimension key unlocks and relabels both extra buttons, while a Normal key alone unlocks only
 * the dimension button. ButtonClick is shared by the buttons and picks the target scene from the
 * name of its own GameObject.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UniRx;

public class DifficultySelectScript : MonoBehaviour
{

    int AllCrearFlg;
    GameObject dimension;
    GameObject hell;
    GameObject Normal;
    [SerializeField]
    private SEManager _seManager;
    void Start()
    {
        Normal = GameObject.Find("Canvas").transform.Find("Start(Normal)").gameObject;
        Observable.Timer(TimeSpan.FromSeconds(1)).Subscribe(x =>
        {
            Normal.gameObject.GetComponent<Button>().enabled = true;
        });
        dimension = GameObject.Find("Canvas").transform.Find("Start(Dimension)").gameObject;
        hell = GameObject.Find("Canvas").transform.Find("Start(Hell)").gameObject;
        AllCrearFlg = PlayerPrefs.GetInt("AllCrearFlg");
        Debug.Log(PlayerPrefs.HasKey("Normal"));
        Debug.Log(PlayerPrefs.HasKey("dimension"));
        // The dimension key is checked first, so it takes priority over Normal. The extra buttons
        // are enabled on the same 1-second timer as Normal. With neither key, their labels and
        // enabled state are left as the scene set them.
        if (PlayerPrefs.HasKey("dimension"))
        {
            dimension.transform.Find("Text").gameObject.GetComponent<Text>().text = "いじげん";
            hell.transform.Find("Text").gameObject.GetComponent<Text>().text = "じごく";
            Observable.Timer(TimeSpan.FromSeconds(1)).Subscribe(x =>
            {
                dimension.GetComponent<Button>().enabled = true;
                hell.GetComponent<Button>().enabled = true;
            });
        }
        else if (PlayerPrefs.HasKey("Normal"))
        {
            dimension.transform.Find("Text").gameObject.GetComponent<Text>().text = "いじげん";

            Observable.Timer(TimeSpan.FromSeconds(1)).Subscribe(x =>
            {
                dimension.GetComponent<Button>().enabled = true;
            });
        }

    }
    //ボタンを押すと、そのボタンに沿った難易度に移行する。
    public void ButtonClick()
    {
        _seManager.ButtonSound();
        // Normal starts at Stage1, Dimension at Stage6 and Hell at Stage11, which lines up with
        // Completepop ending a run after stages 5 and 10. Any other name plays the sound and does
        // nothing.
        switch (transform.name)
        {
            case "Start(Normal)":
                SingletonMonoBehaviour<SceneNavigator>.Instance.Change("Stage1", 1.5f);
                break;
            case "Start(Dimension)":
                SingletonMonoBehaviour<SceneNavigator>.Instance.Change("Stage6", 1.5f);
                break;
            case "Start(Hell)":
                SingletonMonoBehaviour<SceneNavigator>.Instance.Change("Stage11", 1.5f);
                break;
            default:
                break;
        }
    }
}
