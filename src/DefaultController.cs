/*
 * Runs per-stage setup and shared game-flow helpers on the Manager object. Start derives the stage
 * number from the active scene name, resets the massage, ItemSelect and flg keys in PlayerPrefs,
 * stores StageNo there, then hands off to PopManager.Startprocess. Item pickup and animation steps
 * show and hide UI pieces: the item window, the invisible wall, the hint button and the area-move
 * icons. Progress is counted in the PlayerPrefs key flg, which FlgCheck compares against
 * clearFlgAll. Other shown scripts read StageNo and flg from PlayerPrefs rather than from this
 * object.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UniRx;

public class DefaultController : MonoBehaviour
{
    public delegate void Delegate();
    public delegate void PopEventHandler();
    GameObject Itembar;
    GameObject Itembar2;
    GameObject Itemwindow;
    GameObject wall;
    HintScript HintS; 
    bool zoomFlg; 
    GameObject ItemGet;
    int flg;
    int clearFlgAll = 3;
    bool tapFlg;
    public GameObject boy;
    [SerializeField]
    private SEManager _seManager;
    PopManager popmanager;
    GameObject manager;
    DefaultController defcon;
    TextBoxScript textBS;
    GameObject textbox;
    /// <summary>
    /// Maps scene names to stage numbers. StageNo uses the indexer, so a scene missing from this
    /// table makes it throw KeyNotFoundException.
    /// </summary>
    Dictionary<string, int> dic = new Dictionary<string, int>
    {
        { "Stage1", 1 },
        { "Stage2", 2 },
        { "Stage3", 3 },
        { "Stage4", 4 },
        { "Stage5", 5 },
        { "Stage6", 6 },
        { "Stage7", 7 },
        { "Stage8", 8 },
        { "Stage9", 9 },
        { "Stage10", 10 },
        { "Stage11", 11 },
        { "Stage12", 12 },
        { "Stage13", 13 },
        { "Stage14", 14 },
        { "Stage15", 15 },        

    };
    //検知メソッド
    GameObject getClickObject()
    {
        GameObject result = null;
        // Only the frame in which the left button goes down counts. A zero-length ray at the
        // cursor's world point returns the 2D collider under the cursor, or null if there is none.
        if (Input.GetMouseButtonDown(0))
        {
            var hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

            if (hit.collider != null)
            {
                result = hit.collider.gameObject;
                Debug.Log(result);
            }
        }
        return result;
    }

    public int StageNo()
    {
        string nowscenename = SceneManager.GetActiveScene().name;
        return dic[nowscenename];
    }

    void Start()
    {
        popmanager = this.gameObject.GetComponent<PopManager>();
        int StageNo = this.StageNo();
        PlayerPrefs.SetInt("massage",0);
        PlayerPrefs.SetInt("StageNo", StageNo);
        Debug.Log("Stage"+ PlayerPrefs.GetInt("StageNo")+"Start");
        PlayerPrefs.SetInt("ItemSelect", 0);
        // After the key is deleted, GetInt returns its default of 0, so the check below confirms a
        // fresh count for this stage.
        PlayerPrefs.DeleteKey("flg");
        Debug.Log("フラグが" + PlayerPrefs.GetInt("flg")+ "であることを確認");
        if(PlayerPrefs.GetInt("flg") == 0)
        {
            Debug.Log("フラグは正常に初期化されました");
        }
        else
        {
            Debug.Log("フラグに異常が出ています");
        }
        // PopManager is fetched with GetComponent on this GameObject, so it must sit on the same
        // object as this script.
        popmanager.Startprocess();
    }
    void Update()
    {
        GameObject result = this.getClickObject();
        if (result != null)
        {
            ObjectController objectController = result.GetComponent<ObjectController>();
        }
    }

    void Objecttag(GameObject obj)
    {
        ObjectController objectController = obj.GetComponent<ObjectController>();
        objectController.action(obj);
        PlayerPrefs.Save();
    }
    public void ObjtagCallBack()
    {
        Debug.Log("callback");
    }

    /// <summary>
    /// Called when an item is picked up. It enables the hint button, hides the area-move icons,
    /// shows the item sprite and window, and adds one to flg. Only then does it run the caller's
    /// method, so that method sees the updated count.
    /// </summary>
    public void getObjectprocessing(Delegate itemGetMethod)
    {
        HintButtonenable();
        AreaMoveIconDelete();
        ItemGet = GameObject.Find("Image").transform.Find("ItemSprite").gameObject;
        ItemGet.SetActive(true);
        Itemwindow = GameObject.Find("Canvas").transform.Find("ItemGetWindow").gameObject;
        Itemwindow.SetActive(true);      
        flgPlus();
        itemGetMethod.Invoke();
    }

    /// <summary>
    /// Shows the invisible wall while the animation plays. Two seconds later it hides the wall,
    /// re-enables the Image, disables the hint button and, except on stage 14, brings back the
    /// area-move icons. The caller's method runs right away, before the timer fires.
    /// </summary>
    public void Animprocessing(Delegate animationMethod)
    {
        Debug.Log("animtag");
        InvisibleWallReturn();
        Itembar = GameObject.Find("Canvas").transform.Find("ItemBox").transform.Find("Text").gameObject;
        Itembar.SetActive(true);
        Itemwindow = GameObject.Find("Canvas").transform.Find("ItemGetWindow").gameObject;
        Itemwindow.SetActive(false);
            
        Observable.Timer(TimeSpan.FromSeconds(2)).Subscribe(x =>
        {
            GameObject.Find("Canvas").transform.Find("Image").gameObject.GetComponent<Image>().enabled = true;
            InvisibleWallDelete();
            HintButtonDisable();
            if (PlayerPrefs.GetInt("StageNo") != 14)
            {
                AreaMoveIconReborn();
            }
        });
        animationMethod.Invoke();
    }

    public void InvisibleWallDelete()
    {
        wall = GameObject.Find("Canvas").transform.Find("invisible wall").gameObject;
        wall.SetActive(false);
    }
    public void InvisibleWallReturn()
    {
        wall = GameObject.Find("Canvas").transform.Find("invisible wall").gameObject;
        wall.SetActive(true);
    }
    public void AreaMoveIconDelete()
    {
        AreaMoveManager areamanager = new AreaMoveManager();
        // Each call builds a new AreaMoveManager and wires in IconRebornCallBack, which only logs,
        // even for deletion.
        areamanager.del = this.IconRebornCallBack;
        areamanager.IconDelete();
    }
    public void AreaMoveIconReborn()
    {
        AreaMoveManager areamanager = new AreaMoveManager();
        areamanager.del = this.IconRebornCallBack;
        areamanager.IconReborn();
    }

    public void IconRebornCallBack()
    {
        Debug.Log("処理完了");
    }

     public void AreaMoveIconDestroy()
     {
         AreaMoveManager areamanager = new AreaMoveManager();
         areamanager.del = this.IconRebornCallBack;
         areamanager.IconDestroy();
     }

    public void HintButtonDisable()
    {
        HintScript hscript = new HintScript();
        HintScript.Delegate hintdesable = this.HintbuttondesableCallBack;
        hscript.Buttondisable(hintdesable);
    }

    public void HintbuttondesableCallBack()
    {
        Debug.Log("HintButtonDesable");
    }

    public void HintButtonenable()
    {
        HintScript hscript = new HintScript();
        HintScript.Delegate hintenable = this.HintbuttonenableCallBack;
        hscript.ButtonEnabled(hintenable);
    }

    public void HintbuttonenableCallBack()
    {
        Debug.Log("HintButtonEnable");
    }
    /// <summary>
    /// Read, increment and write on the flg key. If flg is 2, this stores 3, which FlgCheck then
    /// reports as cleared.
    /// </summary>
    public void flgPlus()
    {
        flg = PlayerPrefs.GetInt("flg");
        flg++;
        PlayerPrefs.SetInt("flg", flg);
        Debug.Log(PlayerPrefs.GetInt("flg"));
        Debug.Log("フラグが" + PlayerPrefs.GetInt("flg")+ "になりました");
    }

    public int FlgCheck()
    {
        // Cleared means exactly clearFlgAll (3). A count above 3 returns 0, the same as a count
        // below it.
        if(PlayerPrefs.GetInt("flg") == clearFlgAll)
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }
    public void Compensation()
    {
        // On stages 8 and 13 the boy object assigned in the Inspector is shown. Other stages do
        // nothing here.
        if (PlayerPrefs.GetInt("StageNo") == 8 || PlayerPrefs.GetInt("StageNo") == 13)
        {
           boy.SetActive(true);
        }
    }
}
