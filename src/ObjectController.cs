/*
 * Runs the clear effect for each stage once it is solved. processSelect reads the stage number
 * saved under StageNo in PlayerPrefs and calls the matching StageNEndAction by name. Each action
 * finds objects under Canvas, area1 or area2, starts animations or image swaps, and schedules
 * later steps with UniRx Observable.Timer. Several sequences end by calling
 * PopManager.popcomplete, which shows the complete pop and lifts the input-blocking wall. Awake
 * caches the text box, hukidashi and DefaultController, and Start caches the PopManager that those
 * delayed calls use.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.UI;
using UniRx;
using Object = System.Object;
    
/// <summary>
/// Holds the per-stage end sequences. Most object lookups are redone each time an action runs, so
/// the fields mostly keep the last object found rather than state shared between stages.
/// </summary>
public class ObjectController : MonoBehaviour
{
        //ステージ情報
        string stageName;
        int flg = 0;
        int clearFlgAll;
        bool tapFlg;

        private GameObject space;//プレハブかGameObjectに変更する。

        //ドア
        GameObject door;
        GameObject text;
        GameObject TBox;
        GameObject kokuban;//ステージ10専用（黒板）
        GameObject pen;    //ステージ12専用（ペンキ）
        GameObject pos2;   //ステージ2専用（らくがきが完成した状態）
        GameObject pop;     //エリア差異で使用（ステージ2,先生）
        GameObject pos;     //エリア移動「先生」（ポスター=>先生）にする際の表示に使用
        GameObject teacher;//TTeacherのGameObjectを宣言する
        GameObject manager; //メンバーが使うとき
        GameObject poster;  //ステージ５専用（ポスター）
        GameObject firstpos;    //ステージ2専用
        GameObject graffitiPos; //ステージ2専用
        GameObject counter;//ステージ3専用（駆けっこ用カウンター）
        GameObject paper;   //ステージ4専用
        GameObject Tteacher;//ステージ4専用（トイレの個室に先生を登場させる）
        GameObject closedoor;
        GameObject opendoor;
        GameObject Tpaper;
        //ヒント機能
        GameObject hint;
        HintScript hintS;
        //煙のオブジェクトを探す
        GameObject smoke;
        //ステージ名の短冊
        GameObject stageNameB;
        StageNameBarScript StageNamebar;
        //ステージ08専用変数
        RunningBoyScript runboy;
        RunningFootScript Foot;
        //ステージ13専用
        BananaScript Banana;
        GameObject deletesmoke;
        //ステージ14用
        GameObject mop;
        GameObject mop2;
    
       
        PopManager popmanager;
        TextBoxScript TBoxS;
        hukidashiScript hukida;
        DefaultController DefCon;
        ClassdoorScript classdoor;
        teacherScript teacherS;//teacher本体に設定する
        posterScript posterS;//ステージ5専用のスクリプト呼び出し
        /// <summary>
        /// Assigned in the Inspector. readySoundspeaker and the stage 6 smoke step both call it, so
        /// if it is left empty those stages throw when they run.
        /// </summary>
        [SerializeField]
        SEManager _seManager;

    /// <summary>
    /// GameObject.Find returns only active objects, so hukidashi and Manager must be active when
    /// the scene loads or the GetComponent calls that follow throw. Textbox is reached through
    /// Transform.Find, which also finds inactive children.
    /// </summary>
    private void Awake()    //ゲーム開始直後に実行したい場合、Awakeを使用します。
    {
        text = GameObject.Find("Canvas").transform.Find("Textbox").gameObject;
        TBox = GameObject.Find("hukidashi");
        manager = GameObject.Find("Manager");
        TBoxS = text.GetComponent<TextBoxScript>();
        hukida = TBox.GetComponent<hukidashiScript>();
        DefCon = manager.GetComponent<DefaultController>();
    }
    /// <summary>
    /// Caches the PopManager on Manager. Every delayed popcomplete call in the stage actions
    /// depends on this having run before a stage ends.
    /// </summary>
    public void Start()
    {
        manager = GameObject.Find("Manager").gameObject;
        popmanager = manager.GetComponent<PopManager>();
    }

    /// <summary>
    /// Builds the method name from the saved number, so StageNo 6 calls Stage6EndAction.
    /// MonoBehaviour.Invoke resolves the name at run time. A number with no matching method, such
    /// as 0 when the key is unset, makes Unity report that the method could not be invoked, and no
    /// sequence runs.
    /// </summary>
    public void processSelect()
    {
       int stageNo = PlayerPrefs.GetInt("StageNo");    //ステージ数によって注入する関数を変更する
       Invoke("Stage" + stageNo + "EndAction",0f);
    }


    

    //ステージ演出に関する関数
    public void action(GameObject obj)
    {
    }
    


    //ステージ４終了後の実行する関数
    public void Stage4DoorOpen(Delegate DooropenMethod)
    {
        // Transform.Find reaches ToiletDoor_open even while it is inactive. The door is activated
        // before the callback runs, so the callback sees the open door.
        opendoor= GameObject.Find("Canvas").transform.Find("area1").transform.Find("ToiletDoor_open").gameObject;
        Debug.Log(opendoor);
        opendoor.SetActive(true);
        DooropenMethod();
    }
    /// <summary>
    /// Same as Stage4DoorOpen, but for the closed-door object. The callback runs synchronously,
    /// right after the object is activated.
    /// </summary>
    public void Stage4DoorClose(Delegate DoorcloseMethod)
    {
        closedoor = GameObject.Find("Canvas").transform.Find("area1").transform.Find("ToiletDoor_close").gameObject;
        Debug.Log(opendoor);
        closedoor.SetActive(true);
        DoorcloseMethod();
    }


    //StageEndの処理は全部ObjectControllerで変える
    

    //--------------クリア演出部分----------
    ////------------------------------
    //ステージ１終了した後にの処理(単発)
    public void Stage1EndAction()
    { 
        //SEを鳴らす準備
          readySoundspeaker();

        //先生画像を差し込む
        teacher = GameObject.Find("area2").transform.Find("teacher").gameObject;
       
        // The teacher under area2 is reached through Transform.Find so that it can start inactive.
        // It must be activated before S1teacher is called on its script.
        teacher.SetActive(true);
        teacherS=teacher.GetComponent<teacherScript>();
        teacherS.S1teacher();

        //ドアを開ける
        classdoor = GameObject.Find("Canvas").transform.Find("area2").transform.Find("door").gameObject.GetComponent<ClassdoorScript>();
        
        classdoor.DoorfullOpenAction();

        Observable.Timer(TimeSpan.FromSeconds(5f)).Subscribe(_ =>
        {
        });
        
        classdoor.DoorCloseAction();
        
         // Spawn position for the complete pop. Instantiate with a parent treats this as a world
         // position, and area2 becomes the parent.
         Vector3 pos = new Vector3(0.1f,0.1f,0);

         // Seven seconds after the call, the completepop1 prefab is loaded from Resources and
         // placed under area2. popcomplete then shows the shared complete pop and removes the
         // wall.
         Observable.Timer(TimeSpan.FromSeconds(7f)).Subscribe(_ =>
         {
             Instantiate(Resources.Load("prefab/completepop1"), pos, Quaternion.identity,GameObject.Find("area2").transform);
             popmanager.popcomplete();
         });
        
    }
    ////------------------------------
    //ステージ２終了した後にの処理（単発）
    public void Stage2EndAction()
    { 
      // poppos2 holds the finished graffiti and poppos the original. Both are found through
      // Transform.Find, so either one may start inactive.
      graffitiPos= GameObject.Find("area1").transform.Find("poppos2").gameObject;
      Debug.Log(graffitiPos);
      firstpos= GameObject.Find("area1").transform.Find("poppos").gameObject;

      
      Debug.Log(firstpos);
        Debug.Log("animation");
        graffitiPenScript graffitiPen = GameObject.Find("Canvas").transform.Find("area1").transform.Find("graffitiPen").gameObject
            .GetComponent<graffitiPenScript>();
        // The pen animation starts at once. The images swap at 2.5 s and the stage completes at 3
        // s, so the swap always comes before the complete pop.
        graffitiPen.AnimStart();
        
    Observable.Timer(TimeSpan.FromSeconds(2.5f)).Subscribe(_ =>
    {
        firstpos.SetActive(false);
        graffitiPos.SetActive(true);
    });

    Observable.Timer(TimeSpan.FromSeconds(3)).Subscribe(_ => { popmanager.popcomplete();});

    }

    /// <summary>
    /// Runs the supplied callback synchronously and does nothing else.
    /// </summary>
    public void Stage2EndActionprocessing(Delegate AnimStartMethod)
    {
        AnimStartMethod();
    }
    ////------------------------------
    ////ステージ３終了した後にの処理（単発）
       public void Stage3EndAction()
    { 
        //SEを鳴らす準備
        readySoundspeaker();
        // Activates the running counter under area1. This method itself does not call popcomplete.
        counter= GameObject.Find("area1").transform.Find("runningCounter").gameObject;
        counter.SetActive(true);
    }
    ////------------------------------
    ////ステージ４終了した後にの処理（単発）
       public void Stage4EndAction()
    { 
       //SEを鳴らす準備
        readySoundspeaker();
        //トイレの背景画像をトイレットアウトの画像に変更
        BackGroundScript toiletBG= GameObject.Find("Canvas").transform.Find("area1").transform.Find("Toilet").gameObject
                .GetComponent<BackGroundScript>();
        // Switches the toilet background to its empty-paper image.
        toiletBG.paperEmptyToilet();
        //「開」ドアを閉める
        Toilet_DoorScript Door= GameObject.Find("Canvas").transform.Find("area1").transform.Find("ToiletDoor_open").gameObject.
                GetComponent<Toilet_DoorScript>();
        // Closes the open door first. The timers below replay the door: at 1.55 s the closed-door
        // object plays DoorOpen, at 3 s the open door closes and the closed one locks, and at 7 s
        // the completepop4 prefab and popcomplete follow.
        Door.DoorClose();
        //トイレットペーパーを消す
        paper= GameObject.Find("area1").transform.Find("toiret").gameObject;
        paper.SetActive(false);
        //トイレの中にいる先生の画像を差し替える
        Tteacher= GameObject.Find("Canvas").transform.Find("area1").transform.Find("ToiretTeacher").gameObject;
        ///演出ディレイ部分
        Tteacher.SetActive(true);
        // Each timer callback looks up its door objects again when it fires, instead of reusing
        // the locals above.
        Observable.Timer(TimeSpan.FromSeconds(1.55f)).Subscribe(_ =>
        {
            Toilet_DoorScript door= GameObject.Find("Canvas").transform.Find("area1").transform.Find("ToiletDoor_close").gameObject
                .GetComponent<Toilet_DoorScript>();
            door.DoorOpen();
        });
            Observable.Timer(TimeSpan.FromSeconds(3f)).Subscribe(_ => 
            {
                var door = GameObject.Find("Canvas").transform.Find("area1").transform.Find("ToiletDoor_open")
                    .gameObject.GetComponent<Toilet_DoorScript>();
                var door2 = GameObject.Find("Canvas").transform.Find("area1").transform.Find("ToiletDoor_close")
                    .gameObject.GetComponent<Toilet_DoorScript>();
                door.DoorClose();
                door2.DoorLock();
            });
        Vector3 pos = new Vector3(0.1f,0.1f,0);
       Observable.Timer(TimeSpan.FromSeconds(7f)).Subscribe(_ =>
      {
          Instantiate(Resources.Load("prefab/completepop4"),pos,Quaternion.identity,GameObject.Find("area1").transform);
          popmanager.popcomplete();
      });
      
   }
    ////------------------------------
    ////ステージ５終了した後にの処理（単発）
    public void Stage5EndAction()
    { 
        //モップを出現させる
        mop = GameObject.Find("Canvas").transform.Find("area1").transform.Find("mop").gameObject;
        mop.SetActive(true);
        Debug.Log(mop);
        // The bool hit is set only after the mop is activated, because an inactive Animator does
        // not accept parameter changes.
        mop.GetComponent<Animator>().SetBool("hit",true);

    }
    ////ステージ６終了した後にの処理（単発）
    public void Stage6EndAction()
    {
        //SEを鳴らす準備
        readySoundspeaker();
        Debug.Log("先生を配置");
        //クリアした教室に先生を呼び出す
        teacher = GameObject.Find("area2").transform.Find("teacher").gameObject;
        teacher.SetActive(true);
        teacherS = teacher.GetComponent<teacherScript>();
        // S6teacher runs as soon as the teacher is active, and the door starts opening in the same
        // frame.
        teacherS.S6teacher();
        
        door = GameObject.Find("Canvas").transform.Find("area2").transform.Find("door").gameObject;
        classdoor=door.GetComponent<ClassdoorScript>();
        classdoor.DoorfullOpenActionS6();

        // Timeline measured from this call: at 3.5 s the teacher image changes, at 4.5 s the
        // DeleteSmoke object appears with its sound, at 7 s the teacher is hidden, and at 8 s
        // popcomplete runs.
        Observable.Timer(TimeSpan.FromSeconds(3.5)).Subscribe(_ =>
        {
            Debug.Log("先生の画像を差し替え");
            teacherS.ImageChange6();
        });
        //スモークを出す
        Observable.Timer(TimeSpan.FromSeconds(4.5f)).Subscribe(_ =>
        {
            deletesmoke = GameObject.Find("Canvas").transform.Find("area2").transform.Find("DeleteSmoke").gameObject;
            deletesmoke.SetActive(true);
            _seManager.TeacherDeleteSound();
        });
        //先生を消す
        Observable.Timer(TimeSpan.FromSeconds(7f)).Subscribe(_ => {teacher.SetActive(false);});
        
        tapFlg = true;
        // Logs the int stored under the flg key in PlayerPrefs. This value is separate from the
        // tapFlg field set just above.
        Debug.Log("フラグが"+PlayerPrefs.GetInt("flg")+"になりました");
        Observable.Timer(TimeSpan.FromSeconds(8)).Subscribe(_ =>{ popmanager.popcomplete();});
        
    }
    ////ステージ７終了した後にの処理（単発）
    public void Stage7EndAction()
    {
      // Completes the stage one second later, with no other effect.
      Observable.Timer(TimeSpan.FromSeconds(1f)).Subscribe(_ => 
      {
        popmanager.popcomplete();
      });
   }
    //ステージ８終了した後にの処理（単発）
    public void Stage8EndAction()
    { 
        Foot = GameObject.Find("Canvas").transform.Find("area1").transform.Find("runningman-foot").gameObject.GetComponent<RunningFootScript>();
        runboy = GameObject.Find("Canvas").transform.Find("area1").transform.Find("runningman").gameObject.GetComponent<RunningBoyScript>();
        // Starts the fly animations for the boy and the foot in the same frame.
        runboy.flyingBoy();
        Foot.FlyFoot();
        
        Observable.Timer(TimeSpan.FromSeconds(3)).Subscribe(_ =>
        {
           Debug.Log(popmanager);
        });
    }
    //ステージ９終了した後にの処理（単発）
    public void Stage9EndAction()
    {
       var toiletUke= GameObject.Find("Canvas").transform.Find("area1").transform.Find("toiret").
               transform.Find("toiletPaper").gameObject;
      // Only the Image component is disabled, so the paper disappears while its GameObject and any
      // children stay active.
      toiletUke.GetComponent<Image>().enabled = false;
      Observable.Timer(TimeSpan.FromSeconds(1f)).Subscribe(_ => 
        {
            popmanager.popcomplete();
        });
    }
    ////------------------------------
    ////ステージ１０終了した後にの処理（単発）
    public void Stage10EndAction()
    {
        var Tsensei = GameObject.Find("Canvas").transform.Find("area1").transform.Find("Teacher").gameObject
            .GetComponent<teacherScript>();
        // Only swaps the teacher image. This method schedules nothing and does not call
        // popcomplete.
        Tsensei.ImageChange10();
    }
    //ステージ１１終了した後にの処理（単発）
    public void Stage11EndAction()
    {
      // Completes the stage one second later, with no other effect.
      Observable.Timer(TimeSpan.FromSeconds(1f)).Subscribe(_ => 
      {
        popmanager.popcomplete();
      });
   }
    ////------------------------------
    ////ステージ１２終了した後にの処理（単発）
    public void Stage12EndAction()
    {
      
        readySoundspeaker();
        // Here graffitiPen is a direct child of Canvas, unlike stage 2, where the pen is looked up
        // under area1.
        pen=GameObject.Find("Canvas").transform.Find("graffitiPen").gameObject;
        Debug.Log(pen);
        Debug.Log("animation");
        pen.SetActive(true);
    
        // The Stage12 bool is set after the pen is activated, for the same reason as the mop in
        // stage 5.
        pen.GetComponent<Animator>().SetBool("Stage12", true);

        //短冊（階段横）に文字を記載
        stageNameB= GameObject.Find("StageName").gameObject;
        StageNamebar = stageNameB.GetComponent<StageNameBarScript>();
        Debug.Log(StageNamebar);
        
        // At 3 s the stage name bar gets its graffiti look and the pen is hidden again.
        Observable.Timer(TimeSpan.FromSeconds(3)).Subscribe(_ =>
        {
            StageNamebar.graffitiBar();
            pen.SetActive(false);
        });
    }
    ////------------------------------
    ////ステージ１３終了した後にの処理（単発）
    public void Stage13EndAction()
    {
        
        readySoundspeaker();
        Banana= GameObject.Find("Canvas").transform.Find("area2").transform.Find("Banana_yuka").gameObject.GetComponent<BananaScript>();
        Banana.Fire();
   }
    ////------------------------------
    ////ステージ１４終了した後にの処理（単発）
    public void Stage14EndAction()
    {
        
        readySoundspeaker();
        
        //mopの動きを開始する
        CleaningMopScript Cleaning= GameObject.Find("Canvas").transform.Find("area1").transform.Find("CleaningMop").gameObject.GetComponent<CleaningMopScript>();
        // Stage14processing below holds the follow-up steps that hide the mop and complete the
        // stage.
        Cleaning.CleaningStart();
        
    }
    /// <summary>
    /// Runs the callback at once. At 3.5 s it hides CleaningMop, switches the toilet background to
    /// clean and calls popcomplete on a freshly looked-up PopManager rather than on the cached
    /// field.
    /// </summary>
    public void Stage14processing(Delegate CleaningMethod)
    {
        CleaningMethod();
        Observable.Timer(TimeSpan.FromSeconds(3.5f)).Subscribe(_ =>
        {
            mop= GameObject.Find("Canvas").transform.Find("area1").transform.Find("CleaningMop").gameObject;
            mop.SetActive(false);
            BackGroundScript clean= GameObject.Find("Canvas").transform.Find("area1").transform.Find("Toilet").gameObject
                .GetComponent<BackGroundScript>();
                
            clean.cleanToilet();
            PopManager pop=GameObject.Find("Manager").gameObject.GetComponent<PopManager>();
            pop.popcomplete();
        });
    }
    /// <summary>
    /// Used by stages 1, 3, 4, 6, 12, 13 and 14 to play the ready sound through the SEManager
    /// assigned in the Inspector.
    /// </summary>
    private void readySoundspeaker()
    {
        _seManager.readySound();
    }

   

    /// <summary>
    /// Returns 2 for the scenes named main, Stage1 and Stage2, and 0 for any other scene name.
    /// </summary>
    public int areaCheck()
    {
        switch (SceneManager.GetActiveScene().name)
        {   
            case "main":
                return 2;

            case "Stage1":
                return 2;

            case "Stage2":
                return 2;

            default:
                return 0;
        }
    }

    /// <summary>
    /// Parameterless callback type taken by the door, stage 2 and stage 14 helpers. Inside this
    /// class it hides System.Delegate.
    /// </summary>
    public delegate void Delegate();
}
