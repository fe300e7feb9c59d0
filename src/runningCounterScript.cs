/*
 * Counts the running boy's hits on objects tagged "counter" and ends the stage on the second hit.
 * The first hit raises counter from 0 to 1. On the next hit, a one-second timer calls stepstop,
 * plays the slip sound, hides the boy and his foot, spawns the completepop3 prefab under area1 and
 * shows the completion popup.
 */
using UniRx;
using UnityEngine;

public class runningCounterScript : MonoBehaviour {

    GameObject boy; //走っている子供をインスタンス
    GameObject boyfoot; 
    private PopManager popmanager;

    [SerializeField] footstepScript _footstepManager;
    [SerializeField] SEManager _seManager;
    

    //走っている子供が次のステージにいくための処理をする(何回か衝突してから進む)
    int counter;

    void Start()
    {
        counter = 0;
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // These lookups run on every trigger, whatever the tag. They need an active area1, because
        // GameObject.Find skips inactive objects.
        boy = GameObject.Find("area1").transform.Find("runningman").gameObject;
        boyfoot = GameObject.Find("area1").transform.Find("runningman-foot").gameObject;
        popmanager = GameObject.Find("Manager").gameObject.GetComponent<PopManager>();

        var pos = new Vector3(0.1f, 0.1f, 0);

        //タグがcounterのとき
        if (col.gameObject.tag == "counter")
        {
            //終了判定
            if (counter == 1)
            {
                Debug.Log(counter);
                Debug.Log("終了");

                //１秒時間を置いてからオブジェクトを消去してCompleteのポップアップを起動させる
                Observable.Timer(System.TimeSpan.FromSeconds(1))
                        .Subscribe(_ =>
                        {
                            var script = GameObject.Find("Canvas").transform.Find("area1").transform.Find("runningman").gameObject.GetComponent<RunningBoyScript>();
                            script.stepstop();  //走る音停止

                            _seManager.slipSound();  //　滑る音再生
                            boy.SetActive(false);   //子供消し
                            boyfoot.SetActive(false);    //足消し

                            // When a parent is given, pos is a world position, so the prefab
                            // appears at (0.1, 0.1, 0) in world space as a child of area1.
                            Object.Instantiate(Resources.Load("prefab/completepop3"),pos,Quaternion.identity,GameObject.Find("area1").transform);  //Instantiate
                            this.popmanager.popcomplete();   //popcomplete()を起動する
                        });

            }
            //衝突
            else
            {
                counter = counter + 1;//カウンター追加
                Debug.Log(counter);
                Debug.Log("衝突");
            }
        }
    }
}
