/*
 * Switches this object's sprite between two item-name bar images. The change variant also moves
 * the object to a fixed local position.
 */
using UnityEngine;

public class ItemBoxNameScript : MonoBehaviour
{
    private SpriteRenderer MainSpriteRenderer;
    public Sprite ItemnameSprite;
    public Sprite ItemnameChange;

    void Start()
    {
        // The renderer is cached here, so neither sprite method may be called before Start has
        // run.
        MainSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
    }

    public void ItemnameBar()
    {
        MainSpriteRenderer.sprite = ItemnameSprite;
    }

    public void ItemnameBarChange()
    {
        MainSpriteRenderer.sprite = ItemnameChange;
        this.transform.localPosition = new Vector3(424, -22.13f, 339.2634f);
    }
}
