/*
 * Fades this Image in from transparent, one step per frame. Once the fade completes, it shows the
 * text announcing the next chapter. gotoTitle changes to the title scene only after that point.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;

public class endingfadeout : MonoBehaviour {

    private float alfa;
    private float red, green, blue;
    private float speed = 0.01f;
    private float extraAlpha;
    private GameObject next;
    private string massage;
    private GameObject ruby;
    private bool encount;

    void Start () {
        red = GetComponent<Image> ().color.r;
        green = GetComponent<Image> ().color.g;
        blue = GetComponent<Image> ().color.b;
        next = this.gameObject.transform.Find ("NextDifficultyText").gameObject;
        Debug.Log (PlayerPrefs.GetInt ("StageNo"));
        // Stage 5 saves the "Normal" key and stage 10 saves the "dimension" key, which
        // fedaoutbutton checks. Any other stage leaves massage null, so only the suffix is shown.
        if (PlayerPrefs.GetInt ("StageNo") == 5) {
            this.massage = "「いじげん";
            PlayerPrefs.SetInt ("Normal", 1);
        } else if (PlayerPrefs.GetInt ("StageNo") == 10) {
            this.massage = "「じごく";
            PlayerPrefs.SetInt ("dimension", 1);
        }
        next.GetComponent<Text> ().text = this.massage + "[編:へん]」があらわれました";
    }
    
    void Update () {
        GetComponent<Image>().color = new Color(red, green, blue, alfa);
        // Alpha rises by 0.01 per frame, so it exceeds 1 after about 100 frames. From then on,
        // this block runs again every frame.
        alfa += speed;
        if(alfa > 1f)
        {
            Debug.Log("aaaa");
            next.SetActive (true);
            encount = true;
            ruby = next.gameObject.transform.Find ("pf_ruby(Clone)").gameObject;
            ruby.GetComponent<RectTransform>().localScale = new Vector3(7,7,7);
            ruby.GetComponent<Text>().color = new Color (1, 1, 1);
        }
    }

    public void gotoTitle(){
        if (encount) {
            SingletonMonoBehaviour<SceneNavigator>.Instance.Change ("Title", 1.5f);
        }
    }
}
