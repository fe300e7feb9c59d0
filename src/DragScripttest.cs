/*
 * Moves this object one unit left or right in response to a horizontal mouse swipe. On press and
 * on release, the mouse position becomes a world x at depth 10, and the sign of the difference
 * picks the direction. The bounds checks let it step from 0 to -1 or to 1 but no further. Both
 * stored positions reset to 0 after each release.
 */
using UnityEngine;

public class DragScripttest : MonoBehaviour
{
    public float StartPos = 0.0f;
    public float EndPos = 0.0f;
    private Camera mainCamera;
    public GameObject main;
    private float movePower = 1.0f;

    // Start is called before the first frame update
    void Start()
    {
        mainCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
        Debug.Log(mainCamera);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Mouse0))
        {
            Vector3 pos = Input.mousePosition;
            // ScreenToWorldPoint needs a distance from the camera. A z of 10 places the point in
            // front of the camera, and only its x is kept.
            pos.z = 10.0f;
            StartPos = this.mainCamera.ScreenToWorldPoint(pos).x;
            Debug.Log("start" + StartPos);
        }
        if (Input.GetKeyUp(KeyCode.Mouse0))
        {
            Vector3 pos = Input.mousePosition;
            pos.z = 10.0f;
            EndPos = this.mainCamera.ScreenToWorldPoint(pos).x;
            Debug.Log("end" + EndPos);



            // Dragging from right to left gives StartPos greater than EndPos and moves left. Equal
            // values, as from a click with no movement, move nothing.
            if (StartPos > EndPos)
            {
                Debug.Log("b");

                if (this.transform.position.x > -1)
                {
                    Vector3 moveLeft = new Vector3(transform.position.x - movePower, transform.position.y, transform.position.z);
                    this.transform.position = moveLeft;
                }
            }
            else if (StartPos < EndPos)
            {
                Debug.Log(this.transform.position.x);
                if (this.transform.position.x < 1)
                {
                    Vector3 moveRight = new Vector3(transform.position.x + movePower, transform.position.y, transform.position.z);
                    this.transform.position = moveRight;
                }
            }
            StartPos = 0.0f;
            EndPos = 0.0f;
        }
    }
}
