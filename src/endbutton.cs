/*
 * Shows the button image 3 seconds after start. Title forwards to the EndText component on the
 * child named Text and calls its returnTitle.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using System;

public class endbutton : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Observable.Timer(TimeSpan.FromSeconds(3)).Subscribe(x =>
        {
            this.gameObject.GetComponent<Image>().enabled = true;
        });
    }

    public void Title()
    {
        this.gameObject.transform.Find("Text").gameObject.GetComponent<EndText>().returnTitle();
    }

}
