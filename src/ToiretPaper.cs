/*
 * Holds a toilet paper roll's fill level. Every write through PaperState clamps the level to EMPTY
 * and loads the matching sprite for stage 4 or 9.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ToiretPaper : MonoBehaviour {
	public Action getCallBack;
	public Action setCallBack;

	public enumPaper paperState;
	public enum enumPaper {
		FULL = 0 , //満タン
		MANY ,    //多い
		FEW ,     //あと少し
		EMPTY,    //0
	};


	// トイレットペーパー取得
	public ToiretPaper.enumPaper PaperState {
		get {
			// Getter and setter each run their callback first, substituting a logging action when
			// none is set, so an increment such as PaperState++ fires both.
			getCallBack = getCallBack ?? (() => { Debug.Log ("getCallBack Null"); });
			getCallBack ();
			return paperState;
		}
		set {
			setCallBack = setCallBack ?? (() => { Debug.Log ("setCallBack Null"); });
			setCallBack ();

			paperState = value;
			paperState = paperState >= enumPaper.EMPTY ? enumPaper.EMPTY : paperState;

			if (PlayerPrefs.GetInt ("StageNo") == 4) {
				GetComponent<Image> ().sprite = Resources.Load ("picture/Stage4/toilet paper-" + paperState, typeof(Sprite)) as Sprite;
			} else if (PlayerPrefs.GetInt ("StageNo") == 9) {
				GetComponent<SpriteRenderer> ().sprite = Resources.Load ("picture/Stage9/toilet paper-" + paperState, typeof(Sprite)) as Sprite;
			}
		}
	}
	
}
