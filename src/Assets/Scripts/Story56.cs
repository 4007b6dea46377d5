/*
 * Runs a train scene. After the intro freezes both players, Play restarts them and sets traind
 * moving, and DelayPlay is re-entered at each proximity stage until playerDown is hit. check goes
 * 0 → 1 (train moving) → 2 (playerDown within 10 units of the train's first child) → 3 → 4
 * (playerDown past that child).
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Story56 : MonoBehaviour
{
    public static Story56 instance;
    int check;
    public Playerlv3 playerUp;
    public Playerlv3 playerDown;
    public GameObject traind;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        StartCoroutine(DelayStart());
    }
    public IEnumerator DelayStart()
    {
        if (check == 0)
        {          
            playerUp.OnWaking(true);
            playerDown.OnWaking(true);
            yield return new WaitForSeconds(5f);
            playerUp.amin.enabled = false;
            playerDown.amin.enabled = false;
            Uimanager.instance.OnOnCompleteStartStory();
        }
        yield return new WaitForSeconds(0f);
    }
    public void Play()
    {
        StartCoroutine(DelayPlay());
    }
    public IEnumerator DelayPlay()
    {
        // Handles the first Play call, made while check is 0; Update re-enters DelayPlay at stages
        // 2 and 4, and each call runs the branch for the stage it finds.
        if (check == 0)
        {
            playerUp.amin.enabled = true;
            playerDown.amin.enabled = true;
            yield return new WaitForSeconds(5f);
            check = 1;
            yield return new WaitForSeconds(1f);       
            SoundManager.instance.train.Play();
        }
        if(check == 2)
        {
            playerDown.CreateIcon();
            yield return new WaitForSeconds(0.01f);
            playerDown.icon.GetComponent<Icon>().Loadicon("het");
            playerDown.Run(false);
            check = 3;
        }
        if(check == 4)
        {
            SoundManager.instance.hitFight.Play();
            playerDown.Ondie();
            playerDown.ShowDP3D();
            playerDown.OnDieFocore3D(new Vector3(-3, 12, 0));
        }
    }
    // Update is called once per frame
    void Update()
    {
        if(check == 1 || check == 2 || check == 3 || check == 4)
        {
            // Moves 18 units per second along the train's local x, about 0.3 units per frame at 60
            // fps, and keeps moving after the hit.
            traind.transform.Translate(-18 * Time.deltaTime, 0, 0);
        }
        if(check == 1)
        {
            // With the train unrotated and playerDown standing still, the 10-unit margin closes in
            // about 0.56 s.
            if(playerDown.amin.transform.position.x > traind.transform.GetChild(0).position.x - 10)
            {        
                check = 2;
                StartCoroutine(DelayPlay());
            }
        }
        if (check == 3)
        {
            if (playerDown.amin.transform.position.x > traind.transform.GetChild(0).position.x)
            {
                check = 4;
                StartCoroutine(DelayPlay());
            }
        }
    }
}
