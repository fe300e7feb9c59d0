/*
 * Handles item interactions. A grab animation runs through DefaultController, and its callback
 * sets a per-stage Animator flag and hides the item. A banana action swaps in the peel sprite,
 * updates the item box text, enables the slip zone, hides the boy and raises the flag counter.
 */
using System;
using UnityEngine;
using UniRx;

public class UsingItemScript : MonoBehaviour {

	public delegate void Delegate();
	[SerializeField] private SEManager _seManager;

	private SpriteRenderer MainSpriteRenderer;
	public Sprite bananapeel;

	private GameObject Slip;
	private GameObject boy;

	// Use this for initialization
	void Start () {
		MainSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer> ();
	}

	public void SpriteChange(){
		MainSpriteRenderer.sprite = bananapeel;
	}

	/// <summary>
	/// アイテムの掴むアニメーションの処理
	/// </summary>
	public void Animation(){
		// Only objects tagged "Anim" start the grab; AnimationCallBack retags the object to
		// "Object" two seconds later, after which this check fails.
		if (this.tag == "Anim") {
			DefaultController DC = new DefaultController ();
			DefaultController.Delegate callback = new DefaultController.Delegate (AnimationCallBack);
			DC.Animprocessing(callback);
		}
	}

	public void AnimationCallBack(){
		// The Animator bool name is built from the stage, so StageNo 15 sets "Stage15"; on that
		// stage the script is disabled instead of the Image.
		this.GetComponent<Animator>().SetBool ("Stage" + PlayerPrefs.GetInt("StageNo"), true);
		if (PlayerPrefs.GetInt ("StageNo") != 15) {
			this.GetComponent<UnityEngine.UI.Image> ().enabled = false;
		} else {
			this.GetComponent<UsingItemScript> ().enabled = false;
		}
		Observable.Timer (TimeSpan.FromSeconds (2)).Subscribe (_ => {
			this.tag = "Object";
		});
	}

	public void bananaAction(){
		_seManager.eatSound ();
		SpriteChange ();
		ItemBoxNameScript ItemNameChange = GameObject.Find ("Canvas").transform.Find ("ItemBox").transform.Find ("Text").gameObject.GetComponent<ItemBoxNameScript> ();
		ItemNameChange.ItemnameBarChange ();

		Slip = GameObject.Find ("Canvas").transform.Find ("area1").transform.Find ("Slipzone").gameObject;
		Slip.SetActive (true);

		boy = GameObject.Find ("Canvas").transform.Find ("kawanokun").gameObject;
		boy.SetActive (false);

		DefaultController DC = GameObject.Find ("Manager").gameObject.GetComponent<DefaultController> ();
		DC.flgPlus ();

		Debug.Log ("フラグが" + PlayerPrefs.GetInt ("flg") + "になりました");

	}


}
