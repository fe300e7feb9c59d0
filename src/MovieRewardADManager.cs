/*
 * Plays the rewardedVideo placement through Unity Ads; the outcome comes back to HandleShowResult,
 * where a skipped or failed view changes nothing.
 */
using UnityEngine;
using UnityEngine.Advertisements;

//動画広告を見るとヒントを表示する（ステージ2週目以降）
public class MovieRewardADManager : MonoBehaviour
{
    public void playRewardMovie()
    {
        ShowOptions options = new ShowOptions { resultCallback = HandleShowResult };
        Advertisement.Show("rewardedVideo", options);
    }

    //最後まで見たときだけ、1週目と同じようにヒントを表示する
    void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            // GameObject.Find needs Canvas to be active; Transform.Find then reaches Mozaiku even
            // while it is inactive.
            GameObject.Find("Canvas").transform.Find("Mozaiku").gameObject.GetComponent<MozaikuScript>().DeleteMozaiku();
        }
    }
}
