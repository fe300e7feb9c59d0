using UnityEngine;
using UnityEngine.UI;//これを追加しないとエラーになる
using UniRx;
using System;
using Object = System.Object;

public class PaperSpriteChange : MonoBehaviour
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
