/*
 * Counts drag strokes on the toilet paper and advances the roll one level each time the stroke
 * count reaches the next target. It then handles clicks on an emptied roll according to the stage.
 * Stroke start and end come from mouse down and up inside endDragPaper, converted to world y by
 * the main camera.
 */
using System.Collections.Generic;
using UnityEngine;
using UniRx;
using System;

/// <summary>
/// トイレの紙のステージマネージャースクリプト
/// </summary>
public class toiretManager:MonoBehaviour{

	[SerializeField] private GameObject toiretPaperObj;
	[SerializeField] private SEManager SEManager;
	private ToiretPaper toiretPaper;
	private PopManager PopAS;
	private GameObject manager;



	private string paper;

	private GameObject toiretpaper;
	private ToiretPaper Toiret;

	private GameObject textbox;

	/// <summary>
	/// Strokes needed per level, used up from the front: 1 stroke turns FULL into MANY, 2 more give
	/// FEW, and 3 more give EMPTY, after which the list is empty and the level stops changing.
	/// </summary>
	private List<int> needScrollList = new List<int>{1,2,3};

	private int nowScrollNum;

	private Camera mainCamera;

	public float StartPos;
	public float EndPos;

	// Use this for initialization
	void Start () {
		toiretPaper = toiretPaperObj.GetComponent<ToiretPaper> ();
		mainCamera = GameObject.Find ("Main Camera").GetComponent<Camera> ();

		Debug.Log (mainCamera);
	}

	/// <summary>
	/// マウスドラッグ中の処理
	/// </summary>
	public void dragPaper(){
		
		Debug.Log ("ガラガラ...");

	}

	/// <summary>
	/// マウスドラッグ終了時の処理
	/// </summary>
	public void endDragPaper(){
		if (Input.GetKeyDown (KeyCode.Mouse0)) {
			Vector3 mPos = Input.mousePosition;
			StartPos = mainCamera.ScreenToWorldPoint (mPos).y;
			Debug.Log ("start" + StartPos);
		}

		if (Input.GetKeyUp (KeyCode.Mouse0)) {
			Vector3 mPos = Input.mousePosition;
			EndPos = mainCamera.ScreenToWorldPoint (mPos).y;
			Debug.Log ("end" + EndPos);


			// Stage 4 counts only strokes that end lower than they began; stage 9 counts only
			// upward strokes.
			if (PlayerPrefs.GetInt ("StageNo") == 4) {
				if (StartPos > EndPos) {
					SEManager.ToiretPaperSound ();
					nowScrollNum++;
				}
			} else if (PlayerPrefs.GetInt ("StageNo") == 9) {
				if (StartPos < EndPos) {
					SEManager.ToiretPaperSound ();
					nowScrollNum++;
				}
			}
		}

		if (needScrollList.Count!=0&&needScrollList [0] == nowScrollNum) {
			// PaperState++ reads and then writes the property, so both ToiretPaper callbacks run
			// and the sprite reloads.
			toiretPaper.PaperState++;
			Debug.Log (toiretPaper.PaperState);
			nowScrollNum = 0;
			needScrollList.RemoveAt (0);
		}


		Debug.Log (toiretPaper.PaperState);
		Debug.Log ("トイレットペーパーは " + toiretPaper.PaperState + " だね");

	}

	/// <summary>
	/// クリックされたら
	/// </summary>
	public void clickUI(){

		toiretpaper = GameObject.Find ("Canvas").transform.Find("area1").transform.Find("toiret").transform.Find("toiletPaper").gameObject;
		Toiret = toiretpaper.GetComponent<ToiretPaper> ();

		Debug.Log ("トイレットペーパーは " + toiretPaper.PaperState + " だね");


		manager = GameObject.Find ("Manager").gameObject;
		PopManager popmanager = manager.GetComponent<PopManager> ();

		// Stage 4 disables this object's EventTrigger and calls popready after one second; stage 9
		// changes the hukidashi image and calls popready at once.
		if (Toiret.paperState == ToiretPaper.enumPaper.EMPTY) {

			if (PlayerPrefs.GetInt ("StageNo") == 4) {
				SEManager.PaperEmptySound ();
				this.gameObject.GetComponent<UnityEngine.EventSystems.EventTrigger> ().enabled = false;
				Observable.Timer (TimeSpan.FromSeconds (1)).Subscribe (_ => {
					popmanager.popready ();
				});

			} else if (PlayerPrefs.GetInt ("StageNo") == 9) {

				GameObject hukidashiobj = GameObject.Find ("Canvas").transform.Find ("hukidashi").gameObject;
				hukidashiScript hukidashi = hukidashiobj.GetComponent<hukidashiScript> ();
				hukidashi.ImageChange ();

				popmanager.popready ();
			}
		}
	}
}
