/*
 * Sets one-way Animator flags on the foot: FlyFoot sets "flyfoot" and StopRun sets "stopfoot" to
 * true, and nothing here resets either.
 */
using UnityEngine;

public class RunningFootScript : MonoBehaviour
{
    //飛ぶ足にする
    public void FlyFoot()
    {
        this.GetComponent<Animator>().SetBool("flyfoot", true);
    }
    
    //足が消えてなくなる
    public void StopRun()
    {
        this.GetComponent<Animator>().SetBool("stopfoot", true);
    }
}
