/*
 * When this object collides with one named "teacher", it turns on the Smoke child of the teacher
 * under Canvas/area2. It then destroys itself after one second and plays a hit sound.
 */
using UnityEngine;

public class kokubankeshiScript : MonoBehaviour
{
    private GameObject smoke;
    [SerializeField] SEManager _seManager;

    void OnCollisionEnter2D(Collision2D col)
    {
        Debug.Log(col);
        // Looked up again on every collision, replacing any SEManager assigned in the Inspector.
        _seManager = GameObject.Find("SEManager").gameObject.GetComponent<SEManager>();
        if (col.gameObject.name == "teacher")
        {
            smoke = GameObject.Find("Canvas").transform.Find("area2").transform.Find("teacher").transform.Find("Smoke").gameObject;
            smoke.SetActive(true);
            Destroy(this.gameObject, 1f);
            _seManager.hitSound();

        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
