/*
 * Handles the stage-clear pop-up. The complete method runs whatever delegate it is given.
 * CompleteClick moves to the next scene through SceneNavigator with a 1.5-second transition, using
 * the StageNo saved in PlayerPrefs.
 */
using UnityEngine;
using System;

public class Completepop : MonoBehaviour
{
    public delegate void Delegate();
    [SerializeField]
    private SEManager _seManager;
    private GameObject comppop;//クリア表示のポップアップ
    DefaultController DefCon;
    // Start is called before the first frame update
    void Start()
    {
        comppop = GameObject.Find("Canvas").transform.Find("pop(complete)").gameObject;
        DefCon = GameObject.Find("Manager").gameObject.GetComponent<DefaultController>();
    }

    //招待を受けた婆委譲を実行するメソッド
    public void complete(Delegate compMethod)
    {
        compMethod.Invoke();
    }

    public void CompleteClick()
    {
        Debug.Log("GotoNextStage!");
        int NextStageNo = PlayerPrefs.GetInt("StageNo")+1;
        Debug.Log(PlayerPrefs.GetInt("StageNo"));
        // Stages 5 and 10 close a five-stage block, so they load Ending instead of the next stage.
        // For example, stage 3 loads "Stage4" and stage 5 loads "Ending".
        if (PlayerPrefs.GetInt("StageNo") == 5 || PlayerPrefs.GetInt("StageNo") == 10)
        {
            SingletonMonoBehaviour<SceneNavigator>.Instance.Change("Ending", 1.5f);
            return;
        }
        else
        { 
            SingletonMonoBehaviour<SceneNavigator>.Instance.Change("Stage" + NextStageNo, 1.5f);
        }
    }
}
