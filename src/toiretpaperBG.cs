/*
 * On click, shows the toilet under area1, then disables the Image components of this background
 * and of both toilet door objects, open and closed, while leaving those objects active.
 */
using UnityEngine;

public class toiretpaperBG : MonoBehaviour {

	private GameObject paper;
	private GameObject door;
	private GameObject door2;


	public toiretpaperBG(){
	}
	public void paperClick(){

		paper = GameObject.Find ("area1").transform.Find ("toiret").gameObject;
		paper.SetActive (true);

		this.gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;

		door = GameObject.Find ("Canvas").transform.Find ("area1").transform.Find ("ToiletDoor_open").gameObject;
		door.GetComponent<UnityEngine.UI.Image> ().enabled = false;
		door2 = GameObject.Find ("Canvas").transform.Find ("area1").transform.Find ("ToiletDoor_close").gameObject;
		door2.GetComponent<UnityEngine.UI.Image> ().enabled = false;
	}
}
