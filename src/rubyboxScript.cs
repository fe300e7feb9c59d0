/*
 * Sets a ruby line in this object's Text from the "massage" preference: rubyset reads the number,
 * picks a string with a switch and writes it to the Text. Most cases give an empty string. Cases
 * 6–8 and 16–19 give a reading, and all of those except case 6 put a run of spaces before it.
 */
using UnityEngine.UI;
using UnityEngine;

public class rubyboxScript : MonoBehaviour
{
    UnityEngine.UI.Text rubyText;

    //Textコンポーネントを取得する
    int Massage;
    string ruby;

    public void rubyset()
    {
        // Values outside 1–21 match no case, including the 0 that TextBoxScript's mass stores.
        // They leave ruby as the previous call set it, or null on the first call.
        Massage = PlayerPrefs.GetInt("massage");

        switch(Massage)
        {
            case 1:
                ruby = new string(' ',0);
                break;

            case 2:
                ruby = new string(' ',0);
                break;

            case 3:
                ruby = new string(' ',0);
                break;

            case 4:
                ruby = new string(' ',0);
                break;

            case 5:
                ruby = new string(' ',0);
                break;

            case 6:
                ruby = "こうちょうせんせい";
                break;

            case 7:
                // new string(' ', 55) builds 55 spaces, so this text is 58 characters long: the
                // padding plus the three-character reading.
                ruby = new string(' ',55) + "てんき";
                break;

            case 8:
                ruby = new string(' ',84) + "ひと";
                break;

            case 9:
                ruby = new string(' ',0);
                break;
            
            case 10:
                ruby = new string(' ',0);
                break;

            case 11:
                ruby = new string(' ',0);
                break;
            
            case 12:
                ruby = new string(' ',0);
                break;

            case 13:
                ruby = new string(' ',0);
                break;

            case 14:
                ruby = new string(' ',0);
                break;

            case 15:
                ruby = new string(' ',0);
                break;
            
            case 16:
                // Cases 16–19 end with the same one-character reading but pad it with 66, 55, 35
                // and 44 spaces respectively.
                ruby = new string(' ',66) + "て";
                break;

            case 17:
                ruby = new string(' ',55) + "て";
                break;

            case 18:
                ruby = new string(' ',35) + "て";
                break;
            
            case 19:
                ruby = new string(' ',44) + "て";
                break;

            case 20:
                ruby = new string(' ',0);
                break;

            case 21:
                ruby = new string(' ',0);
                break;
        }
        
        rubyText = this.GetComponent<Text>();

        rubyText.text = ruby;
    }
}
