/*
 * Switches the view between the two area panels under Canvas and shows or hides the arrow icon for
 * the other area: areaMove goes with area2 and areaMove2 with area1. Whether area1 is currently
 * active decides which icon is touched. The move and icon methods finish by invoking del, so
 * listeners run after each change, and the move methods do nothing at all when del is unset.
 * Neither startproperty nor RebornProcces shows the icon on stages 4, 9 and 14.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UniRx;
using System;


public class AreaMoveManager : MonoBehaviour {

    int moveText1;
    int moveText2;
    TextBoxScript text;
    GameObject textbox;
    runningCounterScript running;
    GameObject boy;
    GameObject areamove2;
    GameObject areaObj1;
    GameObject areaObj2;
    GameObject areamove;
    [SerializeField] SEManager _seManager;

    public delegate void Delegate();
    /// <summary>
    /// Callback invoked after each area switch or icon change; MoveForArea1 and MoveForArea2 do
    /// nothing while it is null.
    /// </summary>
    public Delegate del;


   public void MoveForArea2()
    {
        if (del != null)
        {
            areaObj1 = GameObject.Find("Canvas").transform.Find("area1").gameObject;
            areaObj2 = GameObject.Find("Canvas").transform.Find("area2").gameObject;
            areaObj1.SetActive(false);
            areaObj2.SetActive(true);
            // Entering area2 shows areaMove, the icon paired with area2; MoveForArea1 does the
            // mirror with areaMove2.
            moveleftActive();
            Debug.Log("moveforarea2");
            del();
        }
    }

    public void MoveForArea1()
    {
        if (del != null)
        {
            areaObj1 = GameObject.Find("Canvas").transform.Find("area1").gameObject;
            areaObj2 = GameObject.Find("Canvas").transform.Find("area2").gameObject;
            areaObj1.SetActive(true);
            areaObj2.SetActive(false);
            moverightActive();
            Debug.Log("moveforarea1");
            del();
        }
    }


    
   void moveleftActive()
    {
        areamove = GameObject.Find("Canvas").transform.Find("areaMove").gameObject;
        areamove.SetActive(true);

    }

    void moverightActive()
    {
        areamove = GameObject.Find("Canvas").transform.Find("areaMove2").gameObject;
        areamove.SetActive(true);
    }

    public void startproperty() {
        // Stages 4, 9 and 14 only log the stage number. Every other stage, including a missing key
        // read as 0, shows areaMove2, the icon paired with area1.
        switch (PlayerPrefs.GetInt("StageNo")) {
            case 4:
                Debug.Log(PlayerPrefs.GetInt("StageNo"));
                break;
            case 9:
                Debug.Log(PlayerPrefs.GetInt("StageNo"));
                break;
            case 14:
                Debug.Log(PlayerPrefs.GetInt("StageNo"));
                break;
            default:
                 areamove2 = GameObject.Find("Canvas").transform.Find("areaMove2").gameObject;
                areamove2.SetActive(true);
                break;
        }
        
    }

    public void IconDelete() {

        areaObj1 = GameObject.Find("Canvas").transform.Find("area1").gameObject;
        if (del != null)
        {
            // If area1 is active the visible icon is areaMove2, otherwise it is areaMove; only
            // that icon is deactivated.
            if (areaObj1.activeSelf)
            {
                areamove = GameObject.Find("Canvas").transform.Find("areaMove2").gameObject;
            }
            else
            {
                areamove = GameObject.Find("Canvas").transform.Find("areaMove").gameObject;
            }
            areamove.SetActive(false);
        }
        Debug.Log("消");
        del();

    }

    public void IconReborn()
    {
        areaObj1 = GameObject.Find("Canvas").transform.Find("area1").gameObject;
        if (del != null)
        {

            RebornProcces();

        }
        Debug.Log("復活");
        del();
    }

    void RebornProcces()
    {
        areaObj1 = GameObject.Find("Canvas").transform.Find("area1").gameObject;
        if (areaObj1.activeSelf)
        {
            areamove = GameObject.Find("Canvas").transform.Find("areaMove2").gameObject;
        }
        else
        {
            areamove = GameObject.Find("Canvas").transform.Find("areaMove").gameObject;
        }
        // The icon comes back on every stage except 4, 9 and 14, matching startproperty, which
        // never shows it there.
        if(PlayerPrefs.GetInt("StageNo") != 4 && PlayerPrefs.GetInt("StageNo") != 9 && PlayerPrefs.GetInt("StageNo") != 14) {
            areamove.SetActive(true);
        }
      
    }
    public void IconDestroy()
    {
        areaObj1 = GameObject.Find("Canvas").transform.Find("area1").gameObject;
        if (del != null)
        {
            if (areaObj1.activeSelf)
            {
                areamove = GameObject.Find("Canvas").transform.Find("areaMove2").gameObject;
            }
            else
            {
                areamove = GameObject.Find("Canvas").transform.Find("areaMove").gameObject;
            }
            // Unlike IconDelete, this leaves the icon object active and only turns off its Image.
            // RebornProcces re-activates objects but does not re-enable this Image, so the icon
            // stays invisible after it.
            areamove.GetComponent<Image>().enabled = false;
        }
        Debug.Log("syoumetu");
        del();
    }


}
