using UnityEngine;

public class PortalButtonClick : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void click()  //ポータルを開くメソッドを呼べ
    {
        
        SessionM.SetServiceRegion(ServiceRegion.JP);
        SessionM sessionM = SessionM.GetInstance();
        sessionM.ShowPortal();
        
       
    }
}
