/*
 * Picks the title sprite and animation for the current stage; for stage 3, it loads
 * picture/StageTitle/stage3 and fires the Animator trigger "Stage3".
 */
using UniRx;
using UnityEngine;

public class titlepop : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        DefaultController DefCon = GameObject.Find("Manager").gameObject.GetComponent<DefaultController>();
        int sNo = DefCon.StageNo();

        //ステージ番号を取得して拾ってくる画像を変更する
        this.GetComponent<SpriteRenderer>().sprite = Resources.Load("picture/StageTitle/stage" + sNo, typeof(Sprite)) as Sprite;

        Animation(sNo);//ステージ名でアニメーション分ける
    }

    //ステージ名をくわえて、アニメーションする
    void Animation(int sNo)
    {
        // The Animator needs a trigger named "Stage" plus the number for every stage that can
        // reach this.
        this.GetComponent<Animator>().SetTrigger("Stage" + sNo);
    }

}
