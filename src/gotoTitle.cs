/*
 * Button handler that asks the SceneNavigator singleton to change to the Title scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using UnityEngine.SceneManagement;

public class gotoTitle : MonoBehaviour {

	public void returnTitle () {
        SingletonMonoBehaviour<SceneNavigator>.Instance.Change ("Title", 1.5f);
    }
}
