/*
 * Hands ObjectController a callback that starts the pen's Stage2 animation; pennoise plays the pen
 * sound.
 */
using System;
using UniRx;
using UnityEngine;

public class graffitiPenScript : MonoBehaviour
{
	[SerializeField] SEManager _seManager;
	public void AnimStart()
	{
		ObjectController objectcontroller = new ObjectController();
		ObjectController.Delegate del = new ObjectController.Delegate(AnimStartCallback);
		objectcontroller.Stage2EndActionprocessing(del);
	}
	/// <summary>
	/// pen animation処理
	/// </summary>
	public void AnimStartCallback()
	{
		GetComponent<Animator>().SetBool("Stage2", true);
        // The pen is hidden 2.5 seconds after the Stage2 flag is set, giving the animation time to
        // play.
        Observable.Timer(TimeSpan.FromSeconds(2.5))
					.Subscribe(_ =>{
						this.gameObject.SetActive(false);
					});
	}

	public void pennoise()
	{
		_seManager.penSound();
	}
}
