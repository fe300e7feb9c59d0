/*
 * Opens the settings panel: SettingClick looks up "SettingWindow" under "Canvas" with
 * Transform.Find, which also finds inactive children, and then activates it.
 */
using UnityEngine;

//設定パネル呼び出し

public class Setting : MonoBehaviour
{
    GameObject SettingWindow;
    [SerializeField] SEManager _seManager;//SE

    //設定ボタンクリック
    public void SettingClick()
    {
        Debug.Log("setting");
        SettingWindow = GameObject.Find("Canvas").transform.Find("SettingWindow").gameObject;

        SettingWindow.SetActive(true);
    }
}
