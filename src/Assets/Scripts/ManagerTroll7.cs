/*
 * Level controller whose KichBan removes any info popup and makes playerMain push the ball. Case 1
 * also deactivates keckcheck, while case 2 leaves it active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ManagerTroll7 : MonoBehaviour
{
    public GameObject playerMain;
    public GameObject ball;
    public Vector2 focore;

    public static ManagerTroll7 instance;
    public GameObject keckcheck;


    void Start()
    {
        // Start only publishes the static instance; there is no story-start callback here.
        instance = this;
    }
    public void KichBan(int kb)
    {
        if (ObjectShowInfor.instance)
        {
            Destroy(ObjectShowInfor.instance.gameObject);
        }
        switch (kb)
        {
            case 1:
               
                playerMain.GetComponent<Playerlv3>().OnPush(ball);
                keckcheck.SetActive(false);
                break;
            case 2:
                playerMain.GetComponent<Playerlv3>().OnPush(ball);
                break;
            default:
                break;
        }
    }





  
 
}
