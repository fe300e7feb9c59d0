using UnityEngine;
using UnityEngine.UI;
using UniRx;
using System;
#if (UNITY_IOS || UNITY_ANDROID)
using UnityEngine.Advertisements;
#endif

public class HintScript : MonoBehaviour
{
    public delegate void Delegate();
    MovieRewardADManager rewardAd;
    GameObject HintWindow,text2,manager,wall;
    public GameObject boy;
    Button Btn;
    public MozaikuScript mozaiku;
    bool HintFlg = false;
  
    void Start()
    {

    }

    public void Yes_Method(Delegate delegateMethod)
    {
        Debug.Log("Yes_Method");
        manager= GameObject.Find("Manager");
        rewardAd = manager.GetComponent<MovieRewardADManager> ();
        DefaultController defaultController = GameObject.Find("Manager").gameObject.GetComponent<DefaultController>();
		defaultController.AreaMoveIconReborn();
        HintActive();
        rewardAd.playRewardMovie ();
 

        delegateMethod();
    }

    public void No_Method(Delegate delegateMethod)
    {      
        HintActive();
        delegateMethod();
    }


    public void DisableCallBack()
    {
        Debug.Log("ButtonDisable");
    }

    public void HintOnClick()
    {
        HintWindow = GameObject.Find("Canvas").transform.Find("Hint-Window").gameObject;
        wall = GameObject.Find("Canvas").transform.Find("invisible wall").gameObject;
        Debug.Log(PlayerPrefs.GetInt("StageNo"));
        if (PlayerPrefs.GetInt("StageNo") <= 5)
        {	// ステージ1週目
            Debug.Log("1週目はヒントを表示");
            mozaiku.DeleteMozaiku();
        }
        else
        {	// ステージ2週目
			Debug.Log("2週目以降は動画広告選択を表示");
            HintText hint = GameObject.Find("Canvas").transform.Find("Hint-Window").transform.Find("Text").gameObject.GetComponent<HintText>();
            hint.HintOpen();
            HintWindow.SetActive(true);
            DefaultController defaultController = GameObject.Find("Manager").gameObject.GetComponent<DefaultController>();
          	defaultController.AreaMoveIconDelete();
            wall.SetActive(true);
        }
        HintNonActive();
    }
    public void AreaMoveCallBack()
    {
        Debug.Log("IconDelete");
    }

    public void enableHint()
    {
        this.gameObject.SetActive(false);
    }

    public void ButtonEnabled(Delegate hintscriptMethod)
    {
        HintNonActive();
        hintscriptMethod();
    }

    public void Buttondisable(Delegate hintscriptMethod)
    {
        HintActive();
        hintscriptMethod();
    }


    private void HintNonActive()
    {
        GameObject.Find("Canvas").transform.Find("Hint").gameObject.GetComponent<Image>().enabled = false;  // non active
        Debug.Log("hintactive");
    }

    private void HintActive()
    {
        GameObject.Find("Canvas").transform.Find("Hint").gameObject.GetComponent<Image>().enabled = true;
        Debug.Log("hintnonactive");
    }




}
