/*
 * Singleton that opens a store review page. RequestReview builds a market-scheme link from the
 * package id in _androidID and passes it to Application.OpenURL. CanReviewInApp gives read-only
 * access to _canReviewInApp.
 */
using UnityEngine;
public class ReviewManager : SingletonMonoBehaviour<ReviewManager>
{
    // InAppReviewが利用可能かフラグを保持
    bool _canReviewInApp;
    
    // ------------
    // インスペクターから各OSのid等を格納しておく
    // ------------
    [SerializeField, Header("-----各OSのID-----")]
    private int _iosID = 0;
    [SerializeField]
    private string _androidID = "YOUR_ANDROID_PACKAGE_ID";
        

    /// <summary>
    /// Adds nothing to the base singleton setup.
    /// </summary>
    protected override void Init()
    {
        base.Init();
    }
    
    /// <summary>
    /// インアプリのレビュー依頼が可能なのかを判定するフラグ
    /// </summary>
    public bool CanReviewInApp
    {
        get { return _canReviewInApp; }
    }

    /// <summary>
    /// ストアのレビューページを開く。
    /// </summary>
    public void RequestReview()
    {
            Application.OpenURL("market://details?id="+_androidID);
    }
}
