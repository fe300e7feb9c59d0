/*
 * Shows a per-stage hint line in the Canvas text box. The constructor builds hint strings keyed by
 * stage 1–15. HintMassage reads the stage from the PlayerPrefs key "StageNo", looks up the string
 * and hands it to mass through massageText. mass fills and shows the Textbox and resets the
 * "massage" key that rubyboxScript.rubyset reads.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class TextBoxScript : MonoBehaviour
{
    string StartText; //最初のセリフ
    string massageText; //セリフ・黒板用

    int Massage;

    GameObject textbox;//テキストボックス
    private DefaultController defcon;
    [SerializeField] SEManager _seManager;//Seを再生するためのもの
    GameObject manager;
    GameObject rubybox;
    GameObject mozaiku;

    rubyboxScript rubyS;

    //ステージに応じて変更する文章
    string Hintcomments;

    //辞書を作る
    Dictionary<int, string> dic;

    //初期化文
    public TextBoxScript()
    {
        //ステージ一覧辞書
        Dictionary<int, string> data = new Dictionary<int, string>()
        {
            { 1,"こくばん[消:け]しを[使:つか]おう" },
            { 2,"[貼:は]り[紙:がみ]に[落書:らくが]きをしよう" },
            { 3,"お[腹:なか]がすいた" },
            { 4,"トイレットペーパーがほしい" },
            { 5,"ダンボールの[裏:うら]に\nなにかあるぞ" },

            { 6,"[教室:きょうしつ]の[扉:とびら]になにかを[使:つか]おう" },
            { 7,"[大:おお]きな[物:もの]を[使:つか]って[壁:かべ]を[殴:なぐ]ろう" },
            { 8,"[廊下:ろうか]を[走:はし]っている[少年:しょうねん]が\nお[腹:なか]をすかせているようだ" },
            { 9,"トイレットペーパーが\nなくなっている" },
            { 10,"こくばん[消:け]しを[使:つか]おう" },

            { 11,"「きょうしつ」を[使:つか]おう" },
            { 12,"「きょうしつ」を\n[塗:ぬ]りつぶそう" },
            { 13,"バナナの[皮:かわ]を\n[床:ゆか]に[置:お]いてみようかな" },
            { 14,"[床:ゆか]がよごれている" },
            { 15,"[机:つくえ]の[上:うえ]にあるのは\nなんだろう？" },
        };
        // Entries keep their bracketed pairs and \n breaks, and mass writes them to the Text
        // unchanged.
        dic = data;
    }

    //Hintがクリックされたときのセリフ表示
    //ステージを測って、ステージに応じた文章を拾ってくる
    public void HintMassage()
    {
        // GetInt returns 0 if the key was never saved, and the lookup below throws
        // KeyNotFoundException for 0 or any value outside 1–15.
        int sNo = PlayerPrefs.GetInt("StageNo");

        //辞書から拾ってくる
        Hintcomments = dic[sNo];//sNoの場所から文字列を拾ってくる
        
        massageText = Hintcomments;    //textBoxにsno入れる
        mass();
    }

    private void mass()
    {
        textbox = GameObject.Find("Canvas").transform.Find("Textbox").gameObject;//子供の吹き出し表示
        textbox.GetComponent<Text>().text = massageText;
        textbox.SetActive(true);

        // After this reset, rubyset reads 0, which matches none of its cases.
        PlayerPrefs.SetInt("massage",0);
        Debug.Log("MassageNo" + PlayerPrefs.GetInt("massage") + "に初期化");
    }
}
