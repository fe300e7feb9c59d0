/*
 * Hides the SettingWindow child of Canvas when the back button is clicked.
 */
using UnityEngine;

public class BackButton : MonoBehaviour {

    GameObject SettingWindow;

    public void backbuttonClick() {

        SettingWindow = GameObject.Find("Canvas").transform.Find("SettingWindow").gameObject;
        SettingWindow.SetActive(false);

    }
}
