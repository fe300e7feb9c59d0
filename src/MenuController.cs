/*
 * Exposes a reset handler that only writes pending PlayerPrefs changes to disk; Start and Update
 * are empty.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuController : MonoBehaviour {  

	void Start () {    
	}

	void Update () {
	}

	/// <summary>
	/// PlayerPrefsを保存する処理
	/// </summary>
	public void reset(){
        PlayerPrefs.Save();
    } 
		
}
