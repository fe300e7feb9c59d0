/*
 * Brings the area-move icon back through DefaultController on Manager after a drag that triggered
 * no action. On stage 2 it holds the icon back while the poster named poppos under area1 is
 * showing.
 */
using UnityEngine;

public class AfterDragNonAction : MonoBehaviour {

    GameObject PopUpPoster;

    public void AfterNonAction()
    {
        if(PlayerPrefs.GetInt("StageNo") == 2)
        {
            PopUpPoster = GameObject.Find("Canvas").transform.Find("area1").transform.Find("poppos").gameObject;
            if (!PopUpPoster.activeSelf)
            {
                DefaultController DefCon1 = GameObject.Find("Manager").gameObject.GetComponent<DefaultController>();
                DefCon1.AreaMoveIconReborn();
            }
        }
        else
        {
            DefaultController DefCon1 = GameObject.Find("Manager").gameObject.GetComponent<DefaultController>();
            DefCon1.AreaMoveIconReborn();
        }
        

    }

    // Update is called once per frame
    void Update () {
		
	}
}
