/*
 * Plays the item pickup sound and hands DefaultController a callback that deactivates this object.
 */
using UnityEngine;

public class ItemScript : MonoBehaviour
{
    [SerializeField] SEManager _seManager;


    public delegate void Delegate ();
    public void itemGet ()
    {
        DefaultController defaultController = new DefaultController();
        DefaultController.Delegate delegateMethod = new DefaultController.Delegate(itemGetCallBack);
        _seManager.itemgetSound();
        // itemGetCallBack runs only if getObjectprocessing invokes the delegate it is given.
        defaultController.getObjectprocessing (delegateMethod);
    }

    public void itemGetCallBack ()
    {
        this.gameObject.SetActive (false);
    }
}
