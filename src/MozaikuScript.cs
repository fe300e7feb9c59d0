/*
 * Removes the mosaic over a hint: it hides itself, has the Canvas Textbox show the hint message,
 * then deactivates the Canvas Hint object.
 */
using UnityEngine;

public class MozaikuScript : MonoBehaviour
{
    private TextBoxScript textBS;
    private HintScript HintS;

    public void DeleteMozaiku()
    {
        this.gameObject.SetActive(false);
        textBS = GameObject.Find("Canvas").transform.Find("Textbox").gameObject.GetComponent<TextBoxScript>();
        textBS.HintMassage();
        HintS = GameObject.Find("Canvas").transform.Find("Hint").gameObject.GetComponent<HintScript>();
        HintS.enableHint();
    }

    void Update()
    {

    }
}
