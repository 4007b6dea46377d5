/*
 * Handles camera shake and the start-up zoom. Awake publishes the instance and caches the first
 * child as camPos. Start widens that child camera on narrow screens by mode and level. Other
 * scripts start Vibrate or Vibrate1 on this instance to jitter the rig. StartAnmation hands the
 * rig to the Animator for the level's clip.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraManager : MonoBehaviour
{
    Transform camPos; 
   //View Các Hiệu ứng Camera Xung ( chấn động )
    public static CameraManager instance;
    bool canVibrate = true;
    private void Awake()
    {
        instance = this;
        camPos = this.transform.GetChild(0);
    }
    void StartAnmation()
    {
        // Shows the skip button and lets the Animator drive the camera; the LEVEL integer selects
        // the clip.
        Uimanager.instance.skipBtn.SetActive(true);
        GetComponent<Animator>().enabled = true;
        GetComponent<Animator>().SetInteger("LEVEL", Uimanager.instance.checkValueLevel);
        
    }
    public void CompleteAnimation()
    {
    }
    public IEnumerator      Vibrate()
    {
        // canVibrate turns overlapping requests into no-ops during a shake and for one second
        // after it.
        if (canVibrate)
        {
            canVibrate = false;
            // The Animator is turned off so it cannot overwrite the jitter, and nothing here turns
            // it back on.
            GetComponent<Animator>().enabled = false;
           Vector2 startPosition = camPos.position;
            // Five rounds of two 25 ms waits give about 0.25 s of shake. Each round nudges this
            // object up to 0.5 units in x and y, carrying the child camera, then snaps the child
            // back to its saved world position.
            for (int i = 0; i < 5; i++)
            {
              
                yield return new WaitForSeconds(0.025f);
                transform.Translate(Random.Range(-0.5f, 0.5f), Random.Range(-0.5f, 0.5f), 0);
                yield return new WaitForSeconds(0.025f);
                camPos.position = new Vector3(startPosition.x, startPosition.y, camPos.position.z);
            }
            camPos.position = new Vector3(startPosition.x, startPosition.y, camPos.position.z);
            yield return new WaitForSeconds(1);
            canVibrate = true;
        }
       
    }
    // Start is called before the first frame update
    void Start()
    {
        // Only a width/height of 1.5 or less is widened. At 1024x768 the ratio is 1.33, so it
        // qualifies. At 1920x1080 it is 1.78, so the size stays.
        float camSize = (float)Screen.width / Screen.height;
        if (camSize <= 1.5f )
        {
            if (Managerlv.instance.AdModStyle == Mod.story)
            {
                if (Managerlv.instance.ValueLevel == 26 || Managerlv.instance.ValueLevel == 20 || Managerlv.instance.ValueLevel == 19 || Managerlv.instance.ValueLevel == 4 || Managerlv.instance.ValueLevel == 5 || Managerlv.instance.ValueLevel == 16 || Managerlv.instance.ValueLevel == 18 || Managerlv.instance.ValueLevel == 21 || Managerlv.instance.ValueLevel == 23)
                {
                    return;
                }
                // Both variables fetch the same child camera, so the size rises once, for example
                // from 5 to 6.5.
                Camera camMap = transform.GetChild(0).GetComponent<Camera>();
                Camera camCauseBomb = transform.GetChild(0).GetComponent<Camera>();
                camCauseBomb.orthographicSize = camCauseBomb.orthographicSize + 1.5f;
                camMap.orthographicSize = camCauseBomb.orthographicSize;
            }
            else if(Managerlv.instance.AdModStyle == Mod.troll)
            {
                // In troll mode the rule flips: only the listed levels are widened.
                if (Managerlv.instance.ValueLevel == 4 || Managerlv.instance.ValueLevel == 5 || Managerlv.instance.ValueLevel == 7 || Managerlv.instance.ValueLevel == 8 || Managerlv.instance.ValueLevel == 11)
                {
                    Camera camMap = transform.GetChild(0).GetComponent<Camera>();
                    Camera camCauseBomb = transform.GetChild(0).GetComponent<Camera>();
                    camCauseBomb.orthographicSize = camCauseBomb.orthographicSize + 1.5f;
                    camMap.orthographicSize = camCauseBomb.orthographicSize;
                }
            }
            else
            {
                if (Managerlv.instance.ValueLevel == 32 || Managerlv.instance.ValueLevel == 33 || Managerlv.instance.ValueLevel == 34 || Managerlv.instance.ValueLevel == 35)
                {
                    return;
                }
                Camera camMap = transform.GetChild(0).GetComponent<Camera>();
                Camera camCauseBomb = transform.GetChild(0).GetComponent<Camera>();
                // Any other mode widens by 3.25, except levels 32 to 35.
                camCauseBomb.orthographicSize = camCauseBomb.orthographicSize + 3.25f;
                camMap.orthographicSize = camCauseBomb.orthographicSize;
            }
        }

          
      }
    
  // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// A lighter shake with 0.2-unit nudges and 20 ms waits. It has no canVibrate cooldown, so
    /// overlapping calls can run together.
    /// </summary>
    public IEnumerator Vibrate1()
    {
        Debug.Log("xxxxs");
        GetComponent<Animator>().enabled = false;
        Vector2 startPosition = camPos.position;
        for (int i = 0; i < 5; i++)
        {
            yield return new WaitForSeconds(0.02f);
            transform.Translate(Random.Range(-0.2f, 0.2f), Random.Range(-0.2f, 0.2f), 0);

            yield return new WaitForSeconds(0.02f);
            camPos.position = new Vector3(startPosition.x, startPosition.y, camPos.position.z);
        }
        camPos.position = new Vector3(startPosition.x, startPosition.y, camPos.position.z);
       
    }
}
