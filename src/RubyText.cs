/*
 * Each OnEnable re-reads the Text: spans and readings go to rubyList, and PutRuby places one
 * pf_ruby child per reading. The marks are removed from the text, so enabling again with unchanged
 * text finds none and returns early, keeping the ruby children already placed.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

//Textの「[漢字:よみ]」をルビにする
//表示されたときにTextからルビの記号を外し、よみごとにpf_rubyを子に置く
public class RubyText : MonoBehaviour
{
    List<ruby_data> rubyList = new List<ruby_data>();
    List<GameObject> rubyObjects = new List<GameObject>();

    void OnEnable()
    {
        Text text = GetComponent<Text>();
        StringBuilder baseText = new StringBuilder();
        rubyList.Clear();
        string src = text.text;
        int i = 0;
        while (i < src.Length)
        {
            int colon = src[i] == '[' ? src.IndexOf(':', i) : -1;
            int close = colon >= 0 ? src.IndexOf(']', colon) : -1;
            if (close < 0)
            {
                baseText.Append(src[i]);
                i++;
                continue;
            }
            ruby_data ruby = new ruby_data();
            ruby.num1 = baseText.Length;
            // For "a[BC:xy]d" the base text becomes "aBCd", with num1 = 1, num2 = 3 and txt "xy".
            // A '[' with no ':' and later ']' after it stays as plain text.
            baseText.Append(src, i + 1, colon - i - 1);
            ruby.num2 = baseText.Length;
            ruby.txt = src.Substring(colon + 1, close - colon - 1);
            rubyList.Add(ruby);
            i = close + 1;
        }
        if (rubyList.Count == 0)
        {
            return;
        }
        text.text = baseText.ToString();
        //前に置いたルビは消す
        foreach (GameObject old in rubyObjects)
        {
            Destroy(old, 0f);
        }
        rubyObjects.Clear();
        foreach (ruby_data ruby in rubyList)
        {
            PutRuby(text, ruby);
        }
    }

    //ルビを対応する文字の上に置く（行と列から位置を決める）
    void PutRuby(Text text, ruby_data ruby)
    {
        string before = text.text.Substring(0, ruby.num1);
        int line = before.Split('\n').Length - 1;
        int column = ruby.num1 - (before.LastIndexOf('\n') + 1);
        // Each character is taken as fontSize wide, and lines as 1.5 × fontSize apart. For num1 =
        // 1 and num2 = 3 on the first line, column is 1 and center is 2, so the reading sits at x
        // = 2 × fontSize, y = fontSize.
        float center = column + (ruby.num2 - ruby.num1) / 2f;
        GameObject obj = Instantiate(Resources.Load("pf_ruby"), transform) as GameObject;
        rubyObjects.Add(obj);
        obj.GetComponent<Text>().text = ruby.txt;
        obj.transform.localPosition = new Vector3(center * text.fontSize, -line * text.fontSize * 1.5f + text.fontSize, 0);
    }
}
