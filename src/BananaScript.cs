/*
 * Runs a banana throw and what follows its hit. Fire sets the Animator "fire" flag, plays a flying
 * sound after 4 seconds, and after 5 seconds swaps the screen from area2 to area1, shows the
 * banana missile and removes the area-move icons. When this object touches the object named
 * "runningman", both are hidden along with the foot, sounds switch, the explosion appears, and one
 * second later PopManager moves on to the result.
 */
using UnityEngine;
using System;
using UniRx;
public class BananaScript : MonoBehaviour
{
    #region 変数
    /// <summary>SEマネージャ</summary>
    [SerializeField]
    private SEManager _seManager;
    //足音の停止などを制御する変数
    [SerializeField]
    private footstepScript footstep;

    //消えるオブジェクト
    GameObject foot;
    //バナナミサイルオブジェクト
    private GameObject bananamisile;
    //爆発エフェクトオブジェクト
    private GameObject explosion;
    //リザルト移動用
    private PopManager popmanager;
    //エリア移動用アイコン削除の命令
    DefaultController DefCon;
    //エリア一移動用
    GameObject areaObj1;
    //エリア二移動用
    GameObject areaObj2;
    #endregion
    #region 関数群
    void OnCollisionEnter2D(Collision2D col)
    {
        // Matches the exact object name, so any other collider is ignored.
        if (col.gameObject.name == "runningman")
        {
            //当たったんで消える
            this.gameObject.SetActive(false);
            //さようならキャラクター
            col.gameObject.SetActive(false);

            //足のオブジェクトも消しましょうね
            foot = GameObject.Find("Canvas").transform.Find("area1").transform.Find("runningman-foot").gameObject;
            foot.SetActive(false);

            _seManager.BananaHitSound();
            //足音やめる
            footstep.StopGameMusic();
            //爆発エフェクト呼びますよー
            explosion = GameObject.Find("Canvas").transform.Find("area1").transform.Find("Explosion").gameObject;
            explosion.SetActive(true);
            // The timer is not disposed with this object, so it still fires even though this
            // object was just deactivated.
            Observable.Timer(TimeSpan.FromSeconds(1)).Subscribe(_ =>
            {
                //resultに移動しまーす
                popmanager = GameObject.Find("Manager").gameObject.GetComponent<PopManager>();
                popmanager.popcomplete();
            });
        }
    }

    /// <summary>
    /// 投げるモーション
    /// </summary>
    public void Fire()
    {
        //投げるモーションの再生
        this.GetComponent<Animator>().SetBool("fire", true);
        //4秒後に
        Observable.Timer(TimeSpan.FromSeconds(4)).Subscribe(_ =>
        {
            // Both timers start at the same call, so the sound comes one second before the missile
            // appears.
            _seManager.FlyingBananaSound();
        });
        //5秒後に
        Observable.Timer(TimeSpan.FromSeconds(5)).Subscribe(_ =>
        {
            //エリア一に移動しまーす
            Areamove();
            // Area1 is switched on first, so the missile shows in the area now on screen.
            FireCallback();
        });
    }

    /// <summary>
    /// バナナミサイルを投げるコールバック
    /// </summary>
    public void FireCallback()
    {
        //バナナオブジェクトを出す
        bananamisile = GameObject.Find("Canvas").transform.Find("area1").transform.Find("BananaMisile").gameObject;
        bananamisile.SetActive(true);
        //エリア移動アイコンを消す
        DefCon = GameObject.Find("Manager").gameObject.GetComponent<DefaultController>();
        DefCon.AreaMoveIconDelete();
    }

    /// <summary>
    /// Called only from Fire's 5-second timer.
    /// </summary>
    private void Areamove()
    {
        //エリア2のオブジェクト取得
        areaObj2 = GameObject.Find("Canvas").transform.Find("area2").gameObject;
        //エリア１のオブジェクト取得
        areaObj1 = GameObject.Find("Canvas").transform.Find("area1").gameObject;
        //画面の入れ替え処理
        areaObj1.SetActive(true);
        areaObj2.SetActive(false);
    }
    #endregion
}
