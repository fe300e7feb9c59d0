/*
 * Starts the cleaning step by handing CleaningCallBack to ObjectController's Stage14processing,
 * which decides when to call it. The callback sets the Animator's clean flag and plays the pen
 * sound three times.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using System;

public class CleaningMopScript : MonoBehaviour
{
    [SerializeField]
    private SEManager SEManager;
    public void CleaningStart()
    {
        ObjectController objectController = new ObjectController();
        ObjectController.Delegate callback = new ObjectController.Delegate(CleaningCallBack);
        objectController.Stage14processing(callback);
    }

    public void CleaningCallBack()
    {
        this.GetComponent<Animator>().SetBool("clean", true);
        SEManager.penSound();
        SEManager.penSound();
        SEManager.penSound();
    }
}
