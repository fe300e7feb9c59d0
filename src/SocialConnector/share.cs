/*
 * Shares a fixed promotional text, link and hashtag string through SocialConnector.Share.
 * OnPushShare starts a coroutine that first waits until the current frame has finished rendering.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SocialConnector;

namespace SocialConnector
{
    public class share:MonoBehaviour
    {
        public void OnPushShare()
        {
            StartCoroutine (Share ());
        }

        private IEnumerator Share()
        {
            yield return new WaitForEndOfFrame();

            string text = "脱出ゲームアプリ「かわの君、いたずらをする」";
            string url = "https://www.gamestudio.example/app.html";
            string tag = " #kawanokun #Unity #スマホアプリ";

            SocialConnector.Share(text, url, tag);
        }
    }
}
