/*
 * Swaps this object's sprite to skinHeads and plays the blow-away sound, once only. When an object
 * named "mop" enters its trigger, it spawns a completion popup under area1, tells the PopManager
 * on Manager, and hides the mop.
 */
using UnityEngine;

public class GrandTeacher : MonoBehaviour
{
    [SerializeField] SEManager _seManager;
    private SpriteRenderer MainSpriteRenderer;
    public Sprite skinHeads;
    void Start()
    {
        MainSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
    }
    public void SpriteChange()
    {
        // The "Object" tag is a one-shot guard: changing it to "trg" stops later calls from
        // swapping the sprite or playing the sound again.
        if (this.tag == "Object")
        {
            MainSpriteRenderer.sprite = skinHeads;
            _seManager.BlowawaySound();
            this.tag = "trg";
        }
    }    

    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.name == "mop")
        {
            var pos = new Vector3 (0.1f, 0.1f, 0);
            Instantiate(Resources.Load("prefab/completepop5"), pos, Quaternion.identity, GameObject.Find("area1").transform);

            PopManager pm = GameObject.Find("Manager").gameObject.GetComponent<PopManager>();
            pm.popcomplete();
            col.gameObject.SetActive(false);
        }
    }

}
