/*
 * When an object named boy1 enters this trigger, it activates the ana child of area1 and stores 1
 * under the ana key in PlayerPrefs.
 */
using UnityEngine;

public class ana : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.name == "boy1")
        {
            Debug.Log(col);
            GameObject.Find("area1").transform.Find("ana").gameObject.SetActive(true);
            PlayerPrefs.SetInt("ana", 1);
        }
    }
}
