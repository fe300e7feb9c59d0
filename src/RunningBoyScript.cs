/*
 * Drives the running boy's Animator and passes sound and popup requests on to other components.
 * flyingBoy and StopBoy set Animator bools to true and nothing here resets them; footstep and
 * jetboy call the footstep and SE managers; complete asks the PopManager on "Manager" to show its
 * completion popup.
 */
using UnityEngine;

public class RunningBoyScript : MonoBehaviour
{
    [SerializeField] footstepScript _footstepManager;
    private PopManager popmanager;
    [SerializeField] SEManager _seManager;

    GameObject manager; //PopManagerをインスタンス

    void Start()
    {
        // GameObject.Find returns only an active object named "Manager", and complete uses this
        // cached reference, so complete must run after Start.
        manager = GameObject.Find("Manager").gameObject; //PopManagerのインスタンス
    }

    //歩くから飛ぶアニメーションに変更する
    public void flyingBoy()
    {
        this.GetComponent<Animator>().SetBool("IcanFly", true);
    }

    //走ることを終了する
    public void StopBoy()
    {
        this.GetComponent<Animator>().SetBool("eatBanana", true);
        _seManager.eatSound();  //　食べる音再生
    }
     
    //走る音を再生する
    public void footstep()
    {
        _footstepManager.footstepsSound();
    }

    //走る音を停止する
    public void stepstop()
    {
        
    }

    //飛ぶときの音を再生する
    public void jetboy()
    {
        _seManager.FlyingBoySound();
    }
    
    //Completezoomのポップアップを起動する
    public void complete()
    {
        popmanager = manager.GetComponent<PopManager>();
        popmanager.popcomplete();   //popcomplete()を起動する
    }
}
