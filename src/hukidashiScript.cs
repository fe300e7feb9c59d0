/*
 * Swaps this object's sprite to planningSprite. The renderer is cached in Start, so ImageChange
 * must be called after Start.
 */
using UnityEngine;

public class hukidashiScript : MonoBehaviour
{
    private SpriteRenderer MainSpriteRenderer;
    public Sprite planningSprite;

    void Start()
    {
        MainSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
    }
    public void ImageChange()
    {
        MainSpriteRenderer.sprite = planningSprite;
    }

}
