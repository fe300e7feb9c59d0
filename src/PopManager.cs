/*
 * Drives the on-screen pops around a stage: title and start at launch, ready when a stage is
 * solved, and complete at the end. popready blocks input with the invisible wall, stops the music,
 * hides the Image and disables the hint trigger. It then asks ObjectController to run the stage's
 * end sequence. The sequences that finish call popcomplete, which shows the complete pop, removes
 * the wall and re-enables the hint button. Input therefore stays blocked between popready and
 * popcomplete.
 */
using UnityEngine;

using UnityEngine.SceneManagement;
using System;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UniRx;
using Object = System.Object;

public class PopManager : MonoBehaviour
{
      //ステージ進行確認用テキストボックス
        TextBoxScript Textbox;
        GameObject textbox;
        //タイトルコール
        GameObject titlepop;
        //スタート
        GameObject startpop;
        //レディ
        GameObject readypop;
        //コンプリート
        GameObject completepop;
        //忘れ物思い出した演出
        GameObject wall;//演出中触れないようにする
        GameObject areamove2;
        DefaultController DefCon;
        GameObject Hint;

        AreaMoveManager movemanager;
 
        //ゲームスタートのテキスト表示に使う有り物GameObjectたち
        GameObject boy;

        runningCounterScript running;
        AreaMoveManager move;

        GameObject sayboy;
        hukidashiScript hukidashi;
        string  StartText ;
        int  Stagesel;
        ObjectController ObjCon;
        GameObject manager;
        [SerializeField]
        AudioManager _audioManager;
        [SerializeField]
        private SEManager _seManager;
    /// <summary>
    /// Caches the wall, text box, complete pop, hukidashi, DefaultController and AreaMoveManager.
    /// popready and popcomplete use these, so both rely on Start having run.
    /// </summary>
    private void Start()
    {
        manager = GameObject.Find("Manager").gameObject;
        wall = GameObject.Find("Canvas").transform.Find("invisible wall").gameObject;//演出中触れないようにする
        textbox = GameObject.Find("Canvas").transform.Find("Textbox").gameObject;
        completepop = GameObject.Find("Canvas").transform.Find("pop(complete)").gameObject;
        hukidashi = GameObject.Find("Canvas").transform.Find("hukidashi").gameObject.GetComponent<hukidashiScript>();
            DefCon = manager.GetComponent<DefaultController>();
            Textbox = textbox.GetComponent<TextBoxScript>();
            movemanager = manager.gameObject.GetComponent<AreaMoveManager>();
    }

    /// <summary>
    /// The title call shows at once with its sound. Three seconds later the start pop appears, its
    /// start method runs and the main BGM begins.
    /// </summary>
    public  void Startprocess()
    {
        titlepop=GameObject.Find("Canvas").transform.Find("pop(titlecall)").gameObject;
        titlepop.SetActive(true);
        startpop=GameObject.Find("Canvas").transform.Find("pop(start)").gameObject;
        Startpop startp=startpop.gameObject.GetComponent<Startpop>();
        _seManager.TitlecallSound();
        Observable.Timer(TimeSpan.FromSeconds(3f)).Subscribe(_ =>
        {
            startpop.SetActive(true);
            startp.start();
            _audioManager.MainBGM();
        });
            
    }

    //Ready(pop)
    public void popready()
    {
       _audioManager.StopGameMusic();
        hukidashi.ImageChange();
        GameObject.Find("Canvas").transform.Find("Image").gameObject.GetComponent<Image>().enabled = false;
        GameObject.Find("Canvas").transform.Find("Hint").gameObject.GetComponent<EventTrigger>().enabled = false;
        
            // The wall goes up and the area-move icons are removed before processSelect, so the
            // end sequence always plays with input blocked.
            wall.SetActive(true);
            DefCon.AreaMoveIconDestroy();
            ObjectController ObjCon = GameObject.Find("Manager").gameObject.GetComponent<ObjectController>();
            ObjCon.processSelect();
    }

    //ready(pop)処理
    public  void readyCallBack()
    {
      Debug.Log("ready(pop)を表示");
      // Hides the ready pop 2 s after this call. It does not activate the pop.
      readypop=GameObject.Find("Canvas").transform.Find("pop(ready)").gameObject;
      Observable.Timer(TimeSpan.FromSeconds(2f)).Subscribe(_ => { readypop.SetActive(false);});
    }

   


    //コンプリートを呼び出す処理
    public void popcomplete()
    {
      completepop.SetActive(true);
        //演出中触れないようにする->演出終了後触れるようにする
        wall=GameObject.Find("Canvas").transform.Find("invisible wall").gameObject;
        wall.SetActive(false);
        //Completepopのスクリプトを呼びます。
        Completepop complete = new Completepop();
        // compCallBack is passed as the callback, and it only writes a log line.
        Completepop.Delegate method = new Completepop.Delegate(compCallBack);
       complete.complete(method);
      _seManager.completeSound();
      //ヒントボタンが使用可能に
      DefCon.HintButtonenable();
    }
    
    public void compCallBack()
    {
      Debug.Log("complete(pop)を表示");
    }
 }
