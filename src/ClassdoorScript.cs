/*
 * Moves a door sprite between fixed local positions and triggers the sound effects, scene objects
 * and pop-ups tied to each door state. DoorOpen runs while the object is tagged "Object": it shows
 * the doorspace panel and then retags the door, so later calls do nothing. DoorAction hides that
 * panel, spawns a stage-specific prefab from Resources and asks PopManager to get its pop-up
 * ready. The DoorfullOpen, DoorClose and DoorBreak methods schedule their work on UniRx timers, so
 * their effects land seconds after the call.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using System;

public class ClassdoorScript: MonoBehaviour
{
    [SerializeField]
    private SEManager _seManager;
    GameObject space;
    GameObject complete;
    PopManager popmanager;
    GameObject hukidashiObj;
    hukidashiScript hukidashi;
    GameObject manager;
    GameObject kokuban;
    GameObject text;
    GameObject smoke;
    SpriteRenderer MainSpriteRenderer;
    public Sprite BrokenSprite;
    
    public void DoorOpen()
    {
        // The tag is a one-shot guard. It is cleared at the end of this block, so a second call
        // after the door has opened skips everything.
        if(this.tag == "Object"){
            manager = GameObject.Find("Manager");
            text=GameObject.Find("Canvas").transform.Find("Textbox").gameObject;
            this.transform.localPosition = new Vector3(-3.88f, 0.59f, 0);
            _seManager.doorSound();
            space = GameObject.Find("Canvas").transform.Find("area2").transform.Find("doorspace").gameObject;
            space.SetActive(true);                     
            this.tag = "Untagged";
        }
    }

    public void DoorAction()
    {
        manager=GameObject.Find("Manager");
        space=GameObject.Find("area2").transform.Find("doorspace").gameObject;
        hukidashiObj = GameObject.Find("Canvas").transform.Find("hukidashi").gameObject;
        popmanager = manager.GetComponent<PopManager>();
        space.SetActive(false);   
        this.transform.localPosition = new Vector3(-3.47f, 0.6f, 0);
        // StageNo comes from PlayerPrefs, where DefaultController stores it when the stage starts.
        // Stage 1 spawns kokubanset and stage 6 spawns UnderTrap, both parented to area2. Any
        // other stage spawns nothing.
        if(PlayerPrefs.GetInt("StageNo") == 1)
            Instantiate(Resources.Load("picture/kokubanset"), GameObject.Find("area2").transform);
        else if(PlayerPrefs.GetInt("StageNo") == 6)
            Instantiate(Resources.Load("picture/UnderTrap"), GameObject.Find("area2").transform);
        _seManager.setSound();
        popmanager.popready();
        Debug.Log("フラグが"+ PlayerPrefs.GetInt("flg") + "になりました");
    }

    public void DoorfullOpenAction()
    {
        // After 3 seconds the door moves further left, and the spawned kokubanset clone gets a
        // gravity scale of 0.5 so it falls. The clone has to exist by then, which in the shown
        // code means DoorAction ran on stage 1.
        Observable.Timer(TimeSpan.FromSeconds(3)).Subscribe(x =>
        {
            this.transform.localPosition = new Vector3(-4.4f, 0.6f, 0);
            _seManager.doorSound();
            kokuban = GameObject.Find("kokubanset(Clone)");
            kokuban.GetComponent<Rigidbody2D>().gravityScale = 0.5f;
            Debug.Log("kokuban add gravity");
        });
    }

    public void DoorfullOpenActionS6()//ステージ6専用

    {
        // Two timers run side by side. The door moves and sounds at 3 seconds, then at 3.5 seconds
        // the under-kokuban sound plays and the Smoke object under area2 is shown.
        Observable.Timer(TimeSpan.FromSeconds(3)).Subscribe(x => 
        {
            this.transform.localPosition = new Vector3(-4.4f, 0.6f, 0);
            _seManager.doorSound();
        });

        Observable.Timer(TimeSpan.FromSeconds(3.5)).Subscribe(x =>
        {
            _seManager.UnderkokubanSound();
            smoke = GameObject.Find("Canvas").transform.Find("area2").transform.Find("Smoke").gameObject;
            smoke.SetActive(true);
        });
    }

    public void DoorCloseAction()
    {
        Debug.Log("door2 close");
        // Closing waits 6 seconds before it moves the door and plays the sound.
        Observable.Timer(TimeSpan.FromSeconds(6)).Subscribe(x =>
        {
            this.transform.localPosition = new Vector3(-3f, 0.59f, 0);
            _seManager.doorSound();
        });
    }

    public void DoorBreak()
    {
        // At 0.5 seconds the sprite swaps to BrokenSprite and the breaking sound plays. Half a
        // second later, at 1 second, PopManager readies its pop-up, so the pop-up follows the
        // visible break.
        Observable.Timer(TimeSpan.FromSeconds(0.5)).Subscribe(_ =>
        {
            MainSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
            MainSpriteRenderer.sprite=BrokenSprite;
            Debug.Log("doorbreak");
            _seManager.BrokenWindowSound();
        });

        Observable.Timer(TimeSpan.FromSeconds(1)).Subscribe(_ =>
        {
            PopManager popmanager = GameObject.Find("Manager").gameObject.GetComponent<PopManager>();
            popmanager.popready();
        });
    }

}
