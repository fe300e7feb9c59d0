using UnityEngine;
using UnityEngine.UI;//これを追加しないとエラーになる

public class PaperChange : MonoBehaviour
{
    private SpriteRenderer Mainsprite;
    public Sprite FewPaper;
    // Start is called before the first frame update
    void Start()
    {
      Mainsprite = this.gameObject.GetComponent<SpriteRenderer>();
    }

    public void SpriteChange()
    {
      Mainsprite.sprite = FewPaper;
    }
}
