/*
 * Grows this text by 0.1 on x and y every frame until x passes 5.8, then stops the growth and
 * turns off the shadow; returnTitle goes back to the Title scene only after that point.
 */
using UnityEngine;
using UI=UnityEngine.UI;


public class EndText : MonoBehaviour {

	// Update is called once per frame
	void Update () {
        Debug.Log(transform.localScale.x);
        // Growth is counted per frame, not per second, so how long it takes depends on frame rate;
        // from a scale of 1 it takes 49 frames, since 1 + 0.1 × 49 = 5.9.
        transform.localScale += new Vector3(0.1f, 0.1f, 0);
        if(transform.localScale.x > 5.8) {
            gameObject.GetComponent<EndText>().enabled = false;
            gameObject.GetComponent<UI.Shadow>().enabled = false;

        } 
	}

    public void returnTitle() {
        if(transform.localScale.x > 5.8) {
            SceneNavigator.Instance.Change("Title", 1.5f);

        }
    }
}
