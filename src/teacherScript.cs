/*
 * Animates and swaps the teacher's sprite. S1teacher and S6teacher set Animator bools,
 * ImageChange6 blanks the sprite, and ImageChange10 runs the stage-ten ending on timers, using
 * teacherChange to show the replacement sprite. MainSpriteRenderer is cached in Start, so the
 * image methods must run after Start.
 */
using UniRx;
using UnityEngine;

public class teacherScript : MonoBehaviour
{
    private SpriteRenderer MainSpriteRenderer;//エリア名を変更する
    public Sprite whiteSprite;//白色
    public Sprite GrandTeacher;//変化後

    GameObject deletesmoke;//効果

    [SerializeField] SEManager _seManager;  //効果音再生用

    // Start is called before the first frame update
    void Start()
    {
        //スプライトレンダラーを取得する
        MainSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
    }

    //最初に生徒が黒板消しで叩かれる
    public void S1teacher()
    {
        this.GetComponent<Animator>().SetBool("Stage1", true);
    }

    //先生が消える
    public void S6teacher()
    {
        this.GetComponent<Animator>().SetBool("Stage6", true);
    }

    //スリッパで先生を叩いて透明になる画像に変える
    public void ImageChange6()
    {
        //透明に変更する
        MainSpriteRenderer.sprite = whiteSprite;
    }

    //ステージ１０の終了
    public void ImageChange10()
    {
        _seManager.TeacherHittingSound();   //先生叩く音
        MainSpriteRenderer.sprite = whiteSprite;//先生消す

        // Transform.Find is used so that an inactive DeleteSmoke object is still found.
        deletesmoke = GameObject.Find("Canvas").transform.Find("DeleteSmoke").gameObject;  //削除するときの煙

        // All three timers start when ImageChange10 is called, so from that moment the smoke and
        // delete sound come at 1 s, the new sprite at 3 s and the completion popup at 7 s.
        Observable.Timer(System.TimeSpan.FromSeconds(1)).Subscribe(_ =>
        {
            this.deletesmoke.SetActive(true);   //煙再生
            _seManager.TeacherDeleteSound();    //エフェクト音+効果音
        });

        //3秒後に先生変更
        Observable.Timer(System.TimeSpan.FromSeconds(3)).Subscribe(_ =>
        {
            teacherChange();//先生変更
        });

        //7秒後にポップアップ表示
        PopManager popcomp = GameObject.Find("Manager").gameObject.GetComponent<PopManager>();
        Observable.Timer(System.TimeSpan.FromSeconds(7)).Subscribe(_ =>
        {
            popcomp.popcomplete();
        });
    }

    //絵から先生を消して、先生らしい人を表示
    public void teacherChange()
    {
        this.MainSpriteRenderer.sprite = GrandTeacher; //先生らしい人
    }
}
