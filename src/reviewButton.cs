/*
 * Button handler that logs a line and forwards to RequestReview on the ReviewManager singleton.
 */
using UnityEngine;

public class reviewButton : MonoBehaviour
{
    public void reviewClick()
    {
        Debug.Log("review");
        ReviewManager.Instance.RequestReview();
    }
}
