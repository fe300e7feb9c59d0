/*
 * Launches one paper box as a 2D physics body and hides it afterward. FlyBox gives the box a
 * velocity of length 5 at a random angle and lowers its gravity to 0.5. It then hands flyCallBack
 * to a PaperBoxManager, which calls it right away. The callback hides the box after 2 s. For the
 * box named PaperBox(5), it also shows the mop and hides the PaperBoxs group.
 */
using UnityEngine;
using UnityEngine.UI;//これを追加しないとエラーになる
using UniRx;
using System;

public class PaperBox : MonoBehaviour
{
   private GameObject paperboxs;
   private Rigidbody2D rb;
    // Start is called before the first frame update
    void Start()
    {
        rb= GetComponent<Rigidbody2D>();
    }

    public void FlyBox()
    {
        PaperBoxManager pbm = new PaperBoxManager();
        PaperBoxManager.Delegate method = new PaperBoxManager.Delegate(flyCallBack);
        Debug.Log("Fly!");
        // Random.Range with int arguments excludes the maximum, so the angle is 90 to 99 degrees:
        // almost straight up, leaning slightly left. For example, 95° gives cos ≈ -0.087 and sin ≈
        // 0.996, so the velocity is about (-0.44, 4.98).
        float angle = UnityEngine.Random.Range(90,100);
        Debug.Log(angle);
        float v = 5.0f;//これで強度が決まる
        Vector2 force;
        force.x = Mathf.Cos((Mathf.PI / 180) * angle) * v;//0.017=1度
        force.y = Mathf.Sin((Mathf.PI / 180) * angle) * v;
        GetComponent<Rigidbody2D>().velocity = force;
        rb.gravityScale = 0.5f;
        Debug.Log(Mathf.PI / 180);
        pbm.touchCount(method);
    }

    public void flyCallBack()
    {
        if (gameObject.name == "PaperBox(5)")
        {
            var mop = GameObject.Find("Canvas").transform.Find("area2").transform.Find("mop").gameObject;
            mop.GetComponent<Image>().enabled = true;
            paperboxs = GameObject.Find("Canvas").transform.Find("area2").transform.Find("PaperBoxs").gameObject;
            paperboxs.SetActive(false);
           
        }
        // AddTo(this) disposes the timer if this component is destroyed before it fires.
        Observable.Timer(TimeSpan.FromSeconds(2f)).Subscribe(_ => 
        {
            this.gameObject.SetActive(false);
        }).AddTo(this);

    }
   
}
