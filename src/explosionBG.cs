/*
 * On touch, shows the Text under the explosion Button in area3 and then deactivates this object.
 */
using UnityEngine;

public class explosionBG : MonoBehaviour {

	public void touch() {
           GameObject.Find("Canvas").transform.Find("area3").transform.Find("explosion").transform.Find("Button").transform.Find("Text").gameObject.SetActive (true);
        gameObject.SetActive(false);

    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
