/*
 * Darkens the sprite every frame by lowering red, green and blue by speed (0.01) each. The colour
 * starts at red 1.0 and green and blue 0.3098039, so red reaches 0 after 100 frames.
 */
using UnityEngine;

public class DarkWorld : MonoBehaviour
{
    float alfa;
    float speed = 0.01f;
    float red;
    float green;
    float blue;
    float a;
    // Start is called before the first frame update
    void Start()
    {
        red = GetComponent<SpriteRenderer>().color.r;
        green = GetComponent<SpriteRenderer>().color.g;
        blue = GetComponent<SpriteRenderer>().color.b;

        red = 1.0f;
        blue = 0.3098039f;
        green = 0.3098039f;
    }

    // Update is called once per frame
    void Update()
    {
        GetComponent<SpriteRenderer>().color = new Color(red, green, blue);
        red = red -speed;
        green = green-speed;
        blue = blue-speed;
        Debug.Log(red);
        Debug.Log(blue);
        Debug.Log(green);
    }
}
