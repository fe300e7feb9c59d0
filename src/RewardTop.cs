/*
 * Shows a GameObject only on Japanese-language devices and keeps an unclaimed-achievement badge up
 * to date. Awake sets the SessionM service region to JP and activates the assigned SessionM object
 * before Start runs. Start shows or hides the linked GameObject based on the system language.
 * Update polls the unclaimed count every frame and presents the reward activity.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardTop : MonoBehaviour
{
    public SessionM sessionM;

    public GameObject rakuten;

    public Image image;
    public Text badge;

    // Start is called before the first frame update
    void Start()
    {
        /*rakutenのつくりは特殊な作りをしなければならないので複数画面に対応することが困難
         *現在起こっている不具合は以下の通りです。
         *※４：３に対応していない機種を起動させると白い枠が表示される。
         *※１８：９(ロック画面あり）の端末を起動させるとボタンが可動しない//この状態から画面をスライドさせるとラクテンのアイコンをタップできなくなる
        */
        string langName = Application.systemLanguage.ToString();
        // Application.systemLanguage is compared by its enum name, so only SystemLanguage.Japanese
        // shows the object.
        if (langName == "Japanese")
        {
            rakuten.SetActive(true);
            Debug.Log("日本語");
        }
        else
        {
            rakuten.SetActive(false);
            Debug.Log("その他言語");
        }
    }

    // Update is called once per frame
    void Update()
    {
        int noticeCount = SessionM.GetInstance().GetUnclaimedAchievementCount();

        // A count of 3 sets the badge text to "3" and shows the badge and its image. A count of 0
        // hides both.
        if (noticeCount > 0)
        {
            badge.text = noticeCount.ToString();

            image.enabled = true;
            badge.enabled = true;
        }
        else
        {
            image.enabled = false;
            badge.enabled = false;
        }
        
        SessionM.GetInstance().PresentActivity(ActivityType.ACTIVITY_REWARD);
    }
    private void Awake()
    {
        SessionM.SetServiceRegion(ServiceRegion.JP); //日本でのサービスにしない、楽天IDが紐付けられないので表示されない
        sessionM.gameObject.SetActive(true);
    }
}
