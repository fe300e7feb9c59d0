/*
 * Runs the scene reaction that follows a completed drag, chosen by the stage number the caller
 * passes in. Each case finds its targets by name in the live hierarchy under Canvas, area1, area2
 * or Manager at the moment of the call, so those objects must exist with those exact names or the
 * Find chain throws. Most branches end by calling popready on the PopManager attached to Manager.
 * Others hand over to the door, background, running-boy or item scripts instead. Two serialized
 * sound managers supply the effects that some branches play.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using UnityEngine.Assertions;
using UnityEngine.SceneManagement;
using UniRx;

public class ActionForAfterDrag : MonoBehaviour {

    /// <summary>
    /// These fields hold the last object a case looked up and enabled; nothing else in this class
    /// reads them back.
    /// </summary>
    GameObject banana;
    GameObject kawa;
    GameObject pen;
    GameObject mop;

    GameObject paper;
    [SerializeField] OtherSEManager _OseManager;
    [SerializeField] SEManager _seManager;

    public void AfterDrag(int Stagesel)
    {
        // This is fetched before the switch for every stage number, but only the flg 1 branch of
        // stage 3 uses it, so Manager must exist even for cases that never touch it.
        DefaultController DefCon = GameObject.Find("Manager").gameObject.GetComponent<DefaultController>();
        // Stage numbers with no case, such as 4 or anything above 14, fall through with no effect.
        switch (Stagesel)
        {
            case 1:
              ClassdoorScript door = GameObject.Find("Canvas").transform.Find("area2").transform.Find("door").gameObject.GetComponent<ClassdoorScript>();
                door.DoorAction();
              break;
            case 2:
                PopManager Pop2 = GameObject.Find("Manager").gameObject.GetComponent<PopManager>();
                // This lookup starts from a root object found by the name area1, not through
                // Canvas, so GameObject.Find succeeds only while area1 is active.
                pen = GameObject.Find("area1").transform.Find("graffitiPen").gameObject;
                pen.SetActive(true);
                Pop2.popready();
                break;
            case 3:
                // Stage 3 branches on the stored flg preference. A value of 1 runs the item
                // script's banana action and disables the hint button; 2 plays the trap sound and
                // reveals the peel before the popup; any other value, including a missing key read
                // as 0, does nothing.
                if(PlayerPrefs.GetInt("flg") == 1)
                {
                    UsingItemScript BananaForHalf = GameObject.Find("Canvas").transform.Find("Image").transform.Find("ItemSprite").gameObject.GetComponent<UsingItemScript>();
                    BananaForHalf.bananaAction();
                    DefCon.HintButtonDisable();
                }else if(PlayerPrefs.GetInt("flg") == 2)
                {
                    Debug.Log(PlayerPrefs.GetInt("flg"));
                    _OseManager.trapSound();
                    banana = GameObject.Find("area1").transform.Find("BananasPeel").gameObject;                   
                    banana.SetActive(true);
                    PopManager Pop3 = GameObject.Find("Manager").gameObject.GetComponent<PopManager>();
                    Pop3.popready();

                }
               break;
            case 5:
                PopManager Pop5 = GameObject.Find("Manager").gameObject.GetComponent<PopManager>();
                Pop5.popready();
                break;
            case 6:
                ClassdoorScript door2 = GameObject.Find("Canvas").transform.Find("area2").transform.Find("door").gameObject.GetComponent<ClassdoorScript>();
                door2.DoorAction();
                break;
            case 7:
                Debug.Log("接触");
                BackGroundScript WallScript = GameObject.Find("Canvas").transform.Find("area1").transform.Find("classC").gameObject.GetComponent<BackGroundScript>();
                WallScript.breakwall();
                break;
            case 8:
                _seManager.eatSound();
                RunningBoyScript runningBoy = GameObject.Find("Canvas").transform.Find("area1").transform.Find("runningman").gameObject.GetComponent<RunningBoyScript>();
                runningBoy.StopBoy();
                runningBoy.stepstop();
                RunningFootScript FootScript = GameObject.Find("Canvas").transform.Find("area1").transform.Find("runningman-foot").gameObject.GetComponent<RunningFootScript>();
                FootScript.StopRun();
                // A UniRx timer delays the popup by one second, so it opens after the boy and his
                // foot have been stopped; Manager is looked up when the timer fires, not now.
                Observable.Timer(TimeSpan.FromSeconds(1f))
                .Subscribe(_ =>{
                PopManager Pop8 = GameObject.Find("Manager").gameObject.GetComponent<PopManager>();
                   Pop8.popready();
                });
                
                break;
            case 9:
                // Stage 9 hides the paper trigger, sets the Toilet background to its filled
                // sprite, changes the toilet paper sprite and turns on its Image, then hides the
                // Canvas Image.
                paper = GameObject.Find("Canvas").transform.Find("area1").transform.Find("toiret").transform.Find("papertrigger").gameObject;
                paper.SetActive(false);
                BackGroundScript paperChange = GameObject.Find("Canvas").transform.Find("area1").transform.Find("Toilet").gameObject.GetComponent<BackGroundScript>();
                paperChange.paperFillToilet();
                PaperSpriteChange PaperChangeScript = GameObject.Find("Canvas").transform.Find("area1").transform.Find("toiret").transform.Find("toiletPaper").gameObject.GetComponent<PaperSpriteChange>();
                PaperChangeScript.SpriteChange();
                GameObject.Find("Canvas").transform.Find("area1").transform.Find("toiret").transform.Find("toiletPaper").gameObject.GetComponent<UnityEngine.UI.Image>().enabled = true;
                // This turns off the Image component on the Canvas child named Image, the same
                // object that holds ItemSprite in the stage 3 branch.
                GameObject.Find("Canvas").transform.Find("Image").gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;
                break;
            case 10:
                PopManager Pop10 = GameObject.Find("Manager").gameObject.GetComponent<PopManager>();
                Pop10.popready();
                break;
            case 11:
                _OseManager.ThrowClassSound();
                ClassdoorScript dclass = GameObject.Find("Canvas").transform.Find("area2").transform.Find("door").gameObject.GetComponent<ClassdoorScript>();
                dclass.DoorBreak();
                GameObject.Find("Canvas").transform.Find("Image").gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;
                break;
            case 12:
                PopManager Pop12 = GameObject.Find("Manager").gameObject.GetComponent<PopManager>();
                Pop12.popready();
                break;
            case 13:

                // The object stored in kawa is found under area2, not area1 like the other
                // revealed items, and that object must already exist in an inactive state.
                kawa = GameObject.Find("Canvas").transform.Find("area2").transform.Find("Banana_yuka").gameObject;
                kawa.SetActive(true);
                PopManager Pop13 = GameObject.Find("Manager").gameObject.GetComponent<PopManager>();
                Pop13.popready();
                break;
            case 14:
                mop = GameObject.Find("Canvas").transform.Find("area1").transform.Find("CleaningMop").gameObject;
                mop.SetActive(true);
                PopManager Pop14 = GameObject.Find("Manager").gameObject.GetComponent<PopManager>();
                Pop14.popready();
                break;
        }

    }


    void Update () {
		
	}
}
