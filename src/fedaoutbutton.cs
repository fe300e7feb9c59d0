/*
 * On click at stage 5 or 10, shows the DarkWorld panel if that stage's key is not yet saved.
 * Otherwise it asks SceneNavigator to change to the Title scene. Any other stage does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UniRx;

public class fedaoutbutton : MonoBehaviour {

    public void Start () {
	    
	}
	
	public void fadeoutClick () {

        Debug.Log (PlayerPrefs.GetInt ("StageNo"));
        if (PlayerPrefs.GetInt ("StageNo") == 5) {
            // HasKey only checks that the key exists, so any stored value counts as already
            // unlocked.
            if (!PlayerPrefs.HasKey ("Normal")) {
                GameObject.Find ("Canvas").transform.Find ("DarkWorld").gameObject.SetActive (true);
            } else {
                SingletonMonoBehaviour<SceneNavigator>.Instance.Change ("Title", 1.5f);
                Debug.Log (PlayerPrefs.GetInt ("StageNo"));
            }      
        } else if(PlayerPrefs.GetInt ("StageNo") == 10){
            if (!PlayerPrefs.HasKey ("dimension")) {
                GameObject.Find ("Canvas").transform.Find ("DarkWorld").gameObject.SetActive (true);
            } else {
                SingletonMonoBehaviour<SceneNavigator>.Instance.Change ("Title", 1.5f);
            }     
        }
    }
}
