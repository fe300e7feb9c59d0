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
        // The animation and pen sounds run as the callback handed to Stage14processing, not
        // directly here.
        ObjectController obonc = new ObjectController();
        ObjectController.Delegate happy = new ObjectController.Delegate(CleaningCallBack);
        obonc.Stage14processing(happy);
    }

    public void CleaningCallBack()
    {
        this.GetComponent<Animator>().SetBool("clean", true);
        SEManager.penSound();
        SEManager.penSound();
        SEManager.penSound();
    }
}
