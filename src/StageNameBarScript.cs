/*
 * Shows the current stage's name banner and later darkens the classroom. Start maps the stage
 * number from DefaultController through dic to a name and loads that sprite. graffitiBar depends
 * on the renderer cached in Start: it swaps in the filled banner, enables DarkWorld on the active
 * area's class and desk, and one second later changes the speech bubble and shows the completion
 * popup.
 */
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class StageNameBarScript : MonoBehaviour
{
    private SpriteRenderer MainSpriteRenderer;//ステージ名のスプライト
    public Sprite FillBrackStageName;   //ステージ名の全塗りつぶし読本

    PopManager popmanager;  //ポップアップ起動用
    hukidashiScript hukidashi;  //ふきだし             
    public SEManager Semanager; //効果音再生用

    GameObject manager;
    
    GameObject hukidashiObj;    
    GameObject darkworld;       //背景

    float alfa;
    float speed;
    float red, green, blue;
    float a;

    GameObject area1;
    GameObject area2;
    GameObject desk1;
    GameObject desk2;
    GameObject class1;
    GameObject class2;

    //ステージ一覧辞書
    Dictionary<int, string> dic;

    //初期化文
    public StageNameBarScript()
    {
        //スピード
        speed = 0.01f;

        //ステージ一覧辞書
        Dictionary<int, string> data = new Dictionary<int, string>()
        {
            { 1,"Class" },
            { 2,"Class" },
            { 3,"rouka" },
            { 4,"toilet" },
            { 5,"teacherRoom" },

            { 6,"Class" },
            { 7,"Class" },
            { 8,"rouka" },
            { 9,"toilet" },
            { 10,"teacherRoom" },

            { 11,"Class" },
            { 12,"Class" },
            { 13,"rouka" },
            { 14,"toilet" },
            { 15,"teacherRoom" },
        };
        // Stages 1–15 cycle through five names, so stage 6 maps to "Class" just as stage 1 does.
        dic = data;
    }

    void Start()
    {
        // This local shadows the manager field, which only graffitiBar assigns.
        var manager = GameObject.Find("Manager").gameObject;
        var DefCon = manager.GetComponent<DefaultController>();
        // Must be 1–15, because the dictionary lookup below throws KeyNotFoundException for any
        // other key. For example, stage 8 gives "rouka" and loads
        // picture/StageName/StageName-rouka.
        int sNo = DefCon.StageNo();

        //辞書から拾ってくる
        string stageName = dic[sNo];

        //その名前のスプライトを指定する
        this.GetComponent<SpriteRenderer>().sprite = Resources.Load("picture/StageName/StageName-" + stageName, typeof(Sprite)) as Sprite;

        //赤緑青レイヤーの透明度を取得する
        MainSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
        red = this.GetComponent<Image>().color.r;
        green = this.GetComponent<Image>().color.g;
        blue = this.GetComponent<Image>().color.b;
    }

    public void graffitiBar()
    {
        manager = GameObject.Find("Manager").gameObject; //PopManagerのインスタンス
        popmanager = manager.GetComponent<PopManager>();

        //ステージ名を塗りつぶしのステージ名に変更する
        MainSpriteRenderer.sprite = FillBrackStageName;
        // Transform.Find also returns inactive children, so both areas are found whichever one is
        // currently shown.
        area1 = GameObject.Find("Canvas").transform.Find("area1").gameObject;
        area2 = GameObject.Find("Canvas").transform.Find("area2").gameObject;
        class1 = area1.transform.Find("classC").gameObject;
        class2 = area2.transform.Find("classD").gameObject;
        desk1 = area1.transform.Find("deskC").gameObject;
        desk2 = area2.transform.Find("deskD").gameObject;

        //教室背景を黒板背景に変更する
        if (area1.activeSelf == true)
        {
            // area1 is checked first; if neither area is active, no DarkWorld component is
            // enabled.
            class1.GetComponent<DarkWorld>().enabled = true;
            desk1.GetComponent<DarkWorld>().enabled = true;
        }
        else if (area2.activeSelf == true)
        {
            class2.GetComponent<DarkWorld>().enabled = true;
            desk2.GetComponent<DarkWorld>().enabled = true;
        }

        //キャラクターのふきだしのセリフを変更させる
        hukidashiObj = GameObject.Find("Canvas").transform.Find("hukidashi").gameObject;
        hukidashi = hukidashiObj.GetComponent<hukidashiScript>();

        // The timer starts when graffitiBar is called, so the bubble change and the popup come one
        // second after the banner and background switch.
        Observable.Timer(System.TimeSpan.FromSeconds(1)).Subscribe(_ =>
        {
            //ふきだしのセリフを変更させる
            hukidashi.ImageChange();

            //ポップアップ表示
            popmanager.popcomplete(); //popcomplete()を起動する
        });
    }

    void Update()
    {
        
    }
}
