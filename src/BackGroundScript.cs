/*
 * Swaps the sprite on this object's SpriteRenderer for the wall-break and toilet states.
 * MainSpriteRenderer is fetched in Start, so no swap method may run before this object has
 * started. breakwall also plays the break sound, shows smoke, stops the music and activates the
 * invisible wall. It then hides the Canvas Image, disables the hint trigger and the area-move
 * icon, and changes the speech bubble. One second later it calls popcomplete on Manager's
 * PopManager.
 */
using UnityEngine;
using UniRx;

public class BackGroundScript : MonoBehaviour
{
	private SpriteRenderer MainSpriteRenderer;

	// オブジェクトの切り替え用スプライト
    public Sprite breakwallprite;
    private PopManager popmanager;
    private hukidashiScript hukidashi;
    public SEManager Semanager;
    GameObject manager;
    GameObject hukidashiObj;
    GameObject smoke;

    /// <summary>
    /// These are the sprites that paperEmptyToilet, paperFillToilet and cleanToilet set, in that
    /// order.
    /// </summary>
    public Sprite enptyPaper;
    public Sprite FillPaper;
    public Sprite CleanToilet;
    GameObject wall;
    [SerializeField] AudioManager _audioManager;

    // Use this for initialization
    void Start()
	{
		// SpriteRendererコンポーネントを使えるように、取得。
		MainSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
	}

    DefaultController DefCon;

	// オブジェクト切り替える
    public void breakwall()
    {
        DefCon = GameObject.Find("Manager").gameObject.GetComponent<DefaultController>();
        manager = GameObject.Find("Manager").gameObject;
        popmanager = manager.GetComponent<PopManager>();

        MainSpriteRenderer.sprite = breakwallprite;
        Semanager.BreakWallSound();
        smoke = GameObject.Find("Canvas").transform.Find("area1").transform.Find("Smoke").gameObject;
        smoke.SetActive(true);
        _audioManager.StopGameMusic();
        wall = GameObject.Find("Canvas").transform.Find("invisible wall").gameObject;
        wall.SetActive(true);
        GameObject.Find("Canvas").transform.Find("Image").gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;
        GameObject.Find("Canvas").transform.Find("Hint").gameObject.GetComponent<UnityEngine.EventSystems.EventTrigger>().enabled = false;
        DefCon.AreaMoveIconDestroy();
        hukidashiObj = GameObject.Find("Canvas").transform.Find("hukidashi").gameObject;
        hukidashi = hukidashiObj.GetComponent<hukidashiScript>();
        hukidashi.ImageChange();
        // popmanager is captured before the one-second delay, so Manager is looked up now rather
        // than when the timer fires.
        UniRx.Observable.Timer(System.TimeSpan.FromSeconds(1f))
                .Subscribe(_ => {
                    popmanager.popcomplete();
                });

        
    }

    public void paperEmptyToilet() {
        MainSpriteRenderer.sprite = enptyPaper;

    }

    public void paperFillToilet() {

        MainSpriteRenderer.sprite = FillPaper;

    }

    public void cleanToilet() {

        MainSpriteRenderer.sprite = CleanToilet;

    }

}
