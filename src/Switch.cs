/*
 * Handles the switch item and its yes/no confirmation window. switchClick, for objects tagged
 * "Object", opens switchWindow and hides the item, the area-move icons and the hint button.
 * NoMethod closes the window and restores them. YesMethod closes the window, replaces the active
 * area with area3, plays the title call and hides the UI.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class Switch : MonoBehaviour
{
    GameObject area1;   //アクティブになっているエリアを判定するため
    GameObject area2;
    GameObject area3;
    GameObject activearea;      //エリア判定してアクティブになっているエリアを破壊する
    GameObject explosion;       //爆発
    GameObject switchbutton;    //アイテムを消す

    [SerializeField] SEManager _seManager;  //効果音再生用

    //スイッチをクリックしたときにセリフを表示する
    public void switchClick()
    {
        //タイトルかスイッチをクリックしたときのみ反応する
        if (this.tag == "Object")
        {
            GameObject switchWindow = GameObject.Find("Canvas").transform.Find("switchWindow").gameObject;

            switchWindow.SetActive(true);

            this.gameObject.GetComponent<Image>().enabled = false;

            var DefCon = GameObject.Find("Manager").gameObject.GetComponent<DefaultController>();
            DefCon.AreaMoveIconDelete();

            GameObject.Find("Canvas").transform.Find("Hint").gameObject.GetComponent<Image>().enabled = false;    //Hintのボタン削除    
        }
    }

    //いいえ
    public void NoMethod()
    {
        // The button's parent is the window, so this closes whichever window holds the button;
        // NoMethod and YesMethod must sit on buttons inside it.
        GameObject switchWindow = this.gameObject.transform.parent.gameObject;

        switchWindow.SetActive(false);//吹き出し非表示

        var DefCon = GameObject.Find("Manager").gameObject.GetComponent<DefaultController>();
        DefCon.AreaMoveIconReborn();

        // The switch item is found by the path Canvas/Image/ItemSprite rather than by reference,
        // so it must keep that name and position in the hierarchy.
        switchbutton = GameObject.Find("Canvas").transform.Find("Image").transform.Find("ItemSprite").gameObject;
        switchbutton.gameObject.GetComponent<Image>().enabled = true;    //スイッチのボタン追加
        GameObject.Find("Canvas").transform.Find("Hint").gameObject.GetComponent<Image>().enabled = true;    //Hintのボタン再生成
    }

    //はい
    public void YesMethod()
    {   
        //area変数にアクティブを当てはめる
        area1 = GameObject.Find("Canvas").transform.Find("area1").gameObject;
        area2 = GameObject.Find("Canvas").transform.Find("area2").gameObject;
        area3 = GameObject.Find("Canvas").transform.Find("area3").gameObject;

        //アクティブになっている場所を探す
        if (area1.activeSelf == true)
        {
            // area1 wins if both areas are active; area3 is not considered, since it is the area
            // shown next.
            activearea = area1;
        }
        else if (area2.activeSelf == true)
        {
            activearea = area2;
        }

        //吹き出し非表示
        GameObject switchWindow = this.gameObject.transform.parent.gameObject;
        switchWindow.SetActive(false);//吹き出し非表示

        //area消すとき
        activearea.SetActive(false);//アクティブなエリア非表示
        area3.SetActive(true);//タイトルを表示

        //「はい」文の効果音再生
        _seManager.TitlecallSound();

        //状態を非表示にする
        GameObject[] uiObjs = GameObject.FindGameObjectsWithTag("UI");
        // FindGameObjectsWithTag returns only active objects tagged "UI", so this hides every UI
        // element currently shown.
        foreach (GameObject uiObj in uiObjs)
        {
            uiObj.SetActive(false);
        }
        GameObject.Find("Canvas").transform.Find("Hint").gameObject.GetComponent<Image>().enabled = false;    //Hintのボタン非表示
        GameObject.Find("Canvas").transform.Find("pop(titlecall)").gameObject.SetActive(false);
        // GameObject.Find finds only an active "menu bar", so the menu bar must be visible at this
        // point.
        GameObject.Find("menu bar").gameObject.SetActive(false);

        switchWindow.SetActive(false);//吹き出し非表示

        //1秒後に反応実行
        Observable.Timer(System.TimeSpan.FromSeconds(1)).Subscribe(_ =>
        {
            return;
        });
    }
}
