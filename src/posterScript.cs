/*
 * Swaps the area1 poster with its popped-up version and keeps the area-move icon in step.
 * posterAction hides the poster, shows poppos and deletes the icon. PopPosterAction does the
 * reverse and brings the icon back, so calling them alternately returns to the starting state.
 */
using UnityEngine;
using UniRx;

public class posterScript : MonoBehaviour
{
    GameObject pop;
    GameObject text;
    GameObject poster;
    DefaultController DefCon;
   public void posterAction(){
        //文字を表示

      poster = GameObject.Find("area1").transform.Find("poster").gameObject;
      pop = GameObject.Find("area1").transform.Find("poppos").gameObject;
      poster.SetActive(false);
      pop.SetActive(true);

      DefCon = GameObject.Find("Manager").gameObject.GetComponent<DefaultController>();
      DefCon.AreaMoveIconDelete();

    }

    public void PopPosterAction(){
        //ポスターを表示

      poster = GameObject.Find("area1").transform.Find("poster").gameObject;
      pop = GameObject.Find("area1").transform.Find("poppos").gameObject;
      poster.SetActive(true);
      pop.SetActive(false);

      DefCon = GameObject.Find("Manager").gameObject.GetComponent<DefaultController>();
      DefCon.AreaMoveIconReborn();

   }
}
