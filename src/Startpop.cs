/*
 * Starts play when the title popup is tapped. Start caches the DefaultController, the
 * AreaMoveManager and the "invisible wall". One second after start is called, the popup and the
 * wall are hidden, startproperty is called and the hint button is disabled.
 */
using UnityEngine;
using UniRx;

public class Startpop : MonoBehaviour
{
    [SerializeField] SEManager _seManager;//SE
    [SerializeField] AudioManager _audioManager;//BGM

    DefaultController DefCon;   //ステージに応じてタイトルを変更させる
    
    GameObject wall;

    private SpriteRenderer MainSpriteRenderer;    //透明度変更用

    AreaMoveManager move;   //エリア移動管理

    void Start()
    {
        DefCon = GameObject.Find("Manager").gameObject.GetComponent<DefaultController>();
        // Transform.Find is used so that the wall is found even while it is inactive.
        wall = GameObject.Find("Canvas").transform.Find("invisible wall").gameObject;
        MainSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
        move = GameObject.Find("Manager").gameObject.GetComponent<AreaMoveManager>();
    }
    
    //タイトルpopをタップしたとき、ゲームを開始する
    public void start()
    {
        Observable.Timer(System.TimeSpan.FromSeconds(1)).Subscribe(_ =>
        {
            this.gameObject.SetActive(false);  //このスクリプトが記載してあるオブジェクトを消す
            wall.SetActive(false);  //壁を消す
            move.startproperty();   //エリア移動
            DefCon.HintButtonDisable(); //ヒントボタン削除
        });
    }
}
