/*
 * Swaps this door's sprite to its closed image on lock. On open or close it starts an
 * ObjectController stage-4 door routine, plays the matching sound effect, and passes in a callback
 * that deactivates this door object.
 */
using System;
using UnityEngine;

public class Toilet_DoorScript : MonoBehaviour {
	[SerializeField] private SEManager _seManager;

	private SpriteRenderer MainSpriteRenderer;
	public Sprite CloseSpriteRenderer;


	void Start () {
		MainSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer> ();
	}

	/// <summary>
	/// ドアロック処理(画像をクローズに変更する)
	/// </summary>
	public void DoorLock(){
		
		MainSpriteRenderer.sprite = CloseSpriteRenderer;

	}

	/// <summary>
	/// ドア開く処理
	/// </summary>
	public void DoorOpen(){
		// The sound is requested right after the routine starts, without waiting for the callback
		// that hides the door.
		ObjectController OC = new ObjectController ();
		ObjectController.Delegate callback = new ObjectController.Delegate (DoorOpenCallBack);
		OC.Stage4DoorOpen (callback);
		_seManager.ToiletDoorOpenSound ();
	}

	public void DoorOpenCallBack() {
		this.gameObject.SetActive (false);
	}

	/// <summary>
	/// ドア閉じる処理
	/// </summary>
	public void DoorClose(){
		ObjectController OC = new ObjectController ();
		ObjectController.Delegate callback = new ObjectController.Delegate (DoorCloseCallBack);
		OC.Stage4DoorClose (callback);
		_seManager.ToiletDoorCloseSound ();

	}

	public void DoorCloseCallBack(){
		this.gameObject.SetActive (false);
	}
		
}
