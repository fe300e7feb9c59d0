/*
 * Dispatches to the current stage's end sequence, then runs a callback supplied by the caller.
 * ready reads StageNo from PlayerPrefs and calls the matching ObjectController.StageNEndAction
 * directly. Numbers outside 1 to 14, including 0 when the key is unset, run no sequence, but the
 * callback still fires. The callback runs as soon as the end action returns, before any of that
 * action's timers have fired.
 */
using UnityEngine;

using UnityEngine.SceneManagement;
using System;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UniRx;


public class Readypop : MonoBehaviour
{
    [SerializeField]
    SEManager _seManager;
    //hukidashiScript => 吹き出し画像を入れ替える機能
    hukidashiScript hukidashi;
    DefaultController DefCon;
    ObjectController ObjCon;
    GameObject wall;
    public void ready(Delegate readyMethod)
    {
        ObjectController ObjCon = GameObject.Find("Manager").gameObject.GetComponent<ObjectController>();
        int StageNo = PlayerPrefs.GetInt("StageNo");
        switch (StageNo)
        {
            case 1:
                Debug.Log(ObjCon);
                ObjCon.Stage1EndAction();
                break;

            case 2:
                ObjCon.Stage2EndAction();
                break;

            case 3:
                ObjCon.Stage3EndAction();
                break;

            case 4:
                ObjCon.Stage4EndAction();
                break;

            case 5:
                ObjCon.Stage5EndAction();
                break;

            case 6:
                ObjCon.Stage6EndAction();
                break;

            case 7:
                ObjCon.Stage7EndAction();
                break;

            case 8:
                ObjCon.Stage8EndAction();
                break;

            case 9:
                ObjCon.Stage9EndAction();
                break;

            case 10:
                ObjCon.Stage10EndAction();
                break;

            case 11:
                ObjCon.Stage11EndAction();
                break;

            case 12:
                ObjCon.Stage12EndAction();
                break;

            case 13:
                ObjCon.Stage13EndAction();
                break;
            
            case 14:
                ObjCon.Stage14EndAction();
                break;
        }

        readyMethod();
    }

    /// <summary>
    /// Parameterless callback type taken by ready.
    /// </summary>
    public delegate void Delegate();
}
