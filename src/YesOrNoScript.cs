/*
 * Handles the hint dialog's Yes and No buttons. Each button hands a callback to a new HintScript,
 * and the callback hides the hint window and the invisible wall located in Start.
 */
using UnityEngine;

public class YesOrNoScript : MonoBehaviour {
	
	private GameObject HintWindow;
	private GameObject wall;

	[SerializeField] private AudioManager _audioManager;

	void Start () {
		HintWindow = GameObject.Find ("Canvas").transform.Find ("Hint-Window").gameObject;
		wall = GameObject.Find ("Canvas").transform.Find ("invisible wall").gameObject;
	}

	public void Hint_Yes(){

		HintScript HS = new HintScript();
		HintScript.Delegate callback = new HintScript.Delegate (CallBack);
		HS.Yes_Method(callback);

	}

	public void Hint_No(){

		// Only the No path restores the area-move icon, and it does so before the HintScript
		// method runs.
		DefaultController DC = GameObject.Find ("Manager").gameObject.GetComponent<DefaultController> ();
		DC.AreaMoveIconReborn ();

		HintScript HS = new HintScript();
		HintScript.Delegate callback = new HintScript.Delegate (CallBack);
		HS.No_Method(callback);

	}

	public void CallBack(){
		HintWindow.SetActive (false);
		wall.SetActive (false);
		Debug.Log ("処理終了");
	}
}
