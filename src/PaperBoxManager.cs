/*
 * Launches the next paper box on each call to boxFly. boxNo starts at 0 and is incremented before
 * use, so the first call flies PaperBox(1) and the fifth flies PaperBox(5). Once no child with the
 * next name exists under area2, the lookup returns null and the call throws.
 */
using UnityEngine;
using UnityEngine.UI;//これを追加しないとエラーになる
using UniRx;
using System;

public class PaperBoxManager : MonoBehaviour
{
    int boxNo;

    [SerializeField]
    SEManager _seManager;
    
    public  void boxFly()
    {
        Debug.Log(boxNo);
        boxNo++;
        Debug.Log(boxNo);
        
        PaperBox paperbox = GameObject.Find("Canvas").transform.Find("area2").transform.Find("PaperBox(" + boxNo + ")").gameObject.GetComponent<PaperBox>();
        _seManager.BlowawaySound();
        paperbox.FlyBox();
    }

    public delegate void Delegate();
    
    /// <summary>
    /// Invokes the given callback synchronously.
    /// </summary>
    public void touchCount(Delegate flyMethod)
    { flyMethod(); }
    
}
