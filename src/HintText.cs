/*
 * Chooses a hint message from the stage number that DefaultController reports, and writes it into
 * this object's Text component.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class HintText : MonoBehaviour
{
    Dictionary<int,string> dic = new Dictionary<int, string>()
    {
        { 1,"いじげんのふしぎな[力:ちから]で\nヒントが[見:み]えない！\n\n[動画視聴:どうがしちょう]でヒントを\n[見:み]ますか？" },
        { 2,"じごくのおごそかな[力:ちから]で\nヒントが[見:み]えない！\n\n[動画視聴:どうがしちょう]でヒントを\n[見:み]ますか？"}
    };
    string Hintmassage;
    int HintNo;
    public void HintOpen()
    {
        DefaultController defaultCtr = GameObject.Find("Manager").gameObject.GetComponent<DefaultController>();
        int No = defaultCtr.StageNo();
        // Stages up to 10 pick message 1, and 11 to 15 pick message 2. For example, stage 12 picks
        // message 2. Above 15, HintNo keeps whatever value an earlier call left in it.
        if (No <= 10)
        {
            HintNo = 1;
        }
        else if (No <= 15)
        {
            HintNo = 2;
        }
        Hintmassage = dic[HintNo];
        Debug.Log(Hintmassage);
        Hintmas();
    }


    void Hintmas()
    {
        this.GetComponent<Text>().text = Hintmassage;
    }
}
