/*
 * Drives an ad utility component that it finds by name. It shows banner 0 on start, registers one
 * custom-size ad on the first frame, and offers wrappers to show, hide or cancel banner and
 * interstitial ads. Each wrapper looks up the AdfurikunUtility object afresh and does nothing if
 * that object or its component is missing. Interstitial results come back as calls by name on this
 * object, and a failed display loads Stage1. A small state machine in Update spreads a quit across
 * frames.
 */
using UnityEngine;
using UI = UnityEngine.UI;
using UnityEngine.SceneManagement;

public class AdfurikunPlay : MonoBehaviour
{
    private enum SCENE_STATE
    {
        MAIN, QUIT_WAIT, QUIT, END
    }

    private string ADFURIKUN_APPID = "********************";
    private string Stage;
    private SCENE_STATE sceneState;

    /// <summary>
    /// This guards the one-time registration in Update. It is set before the lookup, so if the
    /// utility object is missing on the first frame the registration is never retried.
    /// </summary>
    private bool initialized = false;

    // Use this for initialization
    void Start()
    {
        this.ShowAdfurikunBannerAd(0, true);
    }

    // Update is called once per frame
    void Update()
    {
        if (!initialized)
        {
            initialized = true;

            GameObject obj = GameObject.Find("AdfurikunUtility");
            if (obj != null)
            {
                AdfurikunUtility util = obj.GetComponent<AdfurikunUtility>();
                if (util != null)
                {
                    util.addCustomSizeAd(
                    ADFURIKUN_APPID, 100, 400,
                            AdfurikunUtility.AdSize.ADF_SIZE_LARGE,
                            AdfurikunBannerAd.AndroidTransition.NO_EFFECT, true);
                }
            }
        }

        // Setting QUIT_WAIT makes Application.Quit run two frames later: one Update turns
        // QUIT_WAIT into QUIT, and the next turns QUIT into END and calls quit, so the quit is
        // requested only once.
        switch (this.sceneState)
        {
            case SCENE_STATE.MAIN:
                break;
            case SCENE_STATE.QUIT_WAIT:
                this.sceneState = SCENE_STATE.QUIT;
                break;
            case SCENE_STATE.QUIT:
                this.sceneState = SCENE_STATE.END;
                Application.Quit();
                break;
            case SCENE_STATE.END:
                break;
        }
    }

    /**
     *   バナー広告表示するか
     */
    public void ShowAdfurikunBannerAd(int index, bool show)
    {
        GameObject obj = GameObject.Find("AdfurikunUtility");
        if (obj != null)
        {
            AdfurikunUtility util = obj.GetComponent<AdfurikunUtility>();
            if (util != null)
            {
                if (show)
                {
                    util.showBannerAd(index);
                }
                else
                {
                    util.hideBannerAd(index);
                }
            }
        }
    }

    /**
     *   アドフリくんのインステ広告表示
     */
    public void ShowAdfurikunIntersAd(int index)
    {
        GameObject obj = GameObject.Find("AdfurikunUtility");
        if (obj != null)
        {
            AdfurikunUtility util = obj.GetComponent<AdfurikunUtility>();
            if (util != null)
            {
                //広告が表示完了した後にイベント関数 AdfurikunIntersAdClose(int index)が呼ばれる
                //広告が表示されなかった場合にイベント関数 AdfurikunIntersAdNotDisplayed(int index)が呼ばれる
                util.showIntersAd(this.gameObject, index);
            }
        }
    }

    /**
     *   アドフリくんのインステ広告キャンセル関数
     */
    public void CancelAdfurikunIntersAd()
    {
        GameObject obj = GameObject.Find("AdfurikunUtility");
        if (obj != null)
        {
            AdfurikunUtility util = obj.GetComponent<AdfurikunUtility>();
            if (util != null)
            {
                util.cancelIntersAd();
            }
        }
    }

    /**
     *   アドフリくんインステ広告終了イベント
     */
    public void AdfurikunIntersAdClose(int index)
    {
        Debug.LogWarning("AdfurikunIntersAdClose ");
    }

    /// <summary>
    /// Called when the interstitial could not be shown; it loads the Stage1 scene directly instead
    /// of waiting for a close event.
    /// </summary>
    public void AdfurikunIntersAdNotDisplayed(int index)
    {
        SceneManager.LoadScene("Stage1");
    }

    public void StartGame()
    {
    }

    void ShowAd()
    {
        //バナー広告の表示です。引数(0)番目、引数(True/false)で表示非表示を切り替えるだけです。
        ShowAdfurikunBannerAd(0, true);
        //インタースティシャル広告の表示です。
        ShowAdfurikunIntersAd(0);
    }
}
