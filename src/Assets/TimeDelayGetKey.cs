/*
 * Runs a countdown to a key gift that persists across sessions. The start time is saved in
 * PlayerPrefs as date parts, and the length in minutes is saved under TIMEADS. Each frame Update
 * subtracts now from that start and adds the stored minutes and 59 seconds. It shows the remainder
 * or, once it runs out, opens the gift animation. GetGift pays out only when ready and restarts
 * the countdown; otherwise it flashes the label. GetTime cuts 6 minutes from the wait and rechecks
 * the ad button.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class TimeDelayGetKey : MonoBehaviour
{
    public static TimeDelayGetKey instance;
    private TimeSpan timeNow;
    public GameObject gift;
    private DateTime timeNowData;
    /// <summary>
    /// The field is static, so all instances share it; SetTime and ResetTime overwrite it from
    /// TIMEADS.
    /// </summary>
    public static int checkMinutes=29;
    public GameObject keyPaticall;
    public GameObject adsbtn;
    private int timeSeconds, timeMinutes;
    public bool isGift;
    private int checkSeconds = 59;
    private bool isDelayNotInap;
    
    // Start is called before the first frame update
    void Start()
    {
        
        isGift = false;
       
   
        
    }

    private void Awake()
    {
        instance = this;
        SetTime();
        // The ad button is checked after 5 s, and SetDelay checks once more 4 s later if it is
        // still hidden.
        Invoke("SetADSbtn", 5f);
        Invoke("SetDelay", 6f);
    }

    void SetDelay()
    {
        if(!adsbtn.activeInHierarchy)
        {
            Invoke("SetADSbtn", 4f);
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (!isGift)
        {
            // Start minus now is a negative span. For example, 3 min 20 s after the start, Seconds
            // is -20 and TotalMinutes is about -3.33. With 29 minutes stored, the label then shows
            // 26 : 39.
            timeNow = timeNowData - System.DateTime.Now;
            timeSeconds = timeNow.Seconds;

            timeSeconds = checkSeconds + timeSeconds;
            timeMinutes = (int)timeNow.TotalMinutes;
            timeMinutes = checkMinutes + timeMinutes;

            // The countdown ends when both parts reach zero or the minutes go negative; with
            // minutes at 0 and seconds still positive it keeps counting.
            if ((timeMinutes <=0 && timeSeconds <=0)||timeMinutes < 0)
            {
                GetComponent<Animator>().SetBool("show", true);
                adsbtn.SetActive(false);
                isGift = true;


            }
            else
            {
                // isDelayNotInap is true only while DelayColorl is flashing, and it adds the
                // prefix text.
                if(isDelayNotInap) 
                {
                    gift.GetComponent<Text>().text = "Get key after   "+timeMinutes + " : " + timeSeconds;
                }
                else
                {
                    gift.GetComponent<Text>().text =  timeMinutes + " : " + timeSeconds;
                }
                
            }

        }
        else
        {
            gift.GetComponent<Text>().text = "00 : 00";
        }


    }

    IEnumerator DelayColorl()
    {
        isDelayNotInap = true;
        // Four red and white cycles of 0.25 s each, 2 s in total.
        for(int i=0;i<4;i++)
        {
            gift.GetComponent<Text>().color = Color.red;
            yield return new WaitForSeconds(0.25f);
            gift.GetComponent<Text>().color = Color.white;
            yield return new WaitForSeconds(0.25f);
        }    
        isDelayNotInap = false;
    }

    void SetADSbtn()
    {
        if (Advertisement.IsReady())
        {
            adsbtn.SetActive(true);
        }
        else
        {
            adsbtn.SetActive(false);
        }

    }

    public void GetGift()
    {
        Debug.Log(isGift);
        if (isGift)
        {
            // The countdown is restarted first, so the next frames see a fresh 29-minute wait once
            // isGift is cleared below.
            ResetTime();
            
            GetComponent<Animator>().SetBool("show", false);
            UImanagerMain.instance.StartCoroutine(UImanagerMain.instance.DelayAdd(30, true));
            isGift = false;
            Instantiate(keyPaticall, transform.position, Quaternion.identity);
            SoundManager.instance.key.Play();
            MainMenuShare.instance.GetGift();
            SetADSbtn();
        }
        else
        {
            StartCoroutine(DelayColorl());
        }
       
    }

    private void SetTime()
    {
        // The defaults are written only on first run; later runs reuse the saved start and
        // minutes, so the countdown carries on across sessions.
        if (!PlayerPrefs.HasKey("TIMEADS"))
        {
            PlayerPrefs.SetInt("TIMEADS",29);
            PlayerPrefs.Save();
        }
        if (!PlayerPrefs.HasKey("YEAR"))
        {
            PlayerPrefs.SetInt("YEAR", DateTime.Now.Year);
            PlayerPrefs.SetInt("MONTH", DateTime.Now.Month);
            PlayerPrefs.SetInt("DAY", DateTime.Now.Day);
            PlayerPrefs.SetInt("HOUSE", DateTime.Now.Hour);
            PlayerPrefs.SetInt("MINUE", DateTime.Now.Minute);
            PlayerPrefs.SetInt("SECOND", DateTime.Now.Second);
            PlayerPrefs.Save();
        }
        timeNowData = new System.DateTime(PlayerPrefs.GetInt("YEAR"), PlayerPrefs.GetInt("MONTH"), PlayerPrefs.GetInt("DAY"), PlayerPrefs.GetInt("HOUSE"), PlayerPrefs.GetInt("MINUE"), PlayerPrefs.GetInt("SECOND"));
        checkMinutes = PlayerPrefs.GetInt("TIMEADS");
    }
    private void ResetTime()
    {
        PlayerPrefs.SetInt("YEAR", DateTime.Now.Year);
        PlayerPrefs.SetInt("MONTH", DateTime.Now.Month);
        PlayerPrefs.SetInt("DAY", DateTime.Now.Day);
        PlayerPrefs.SetInt("HOUSE", DateTime.Now.Hour);
        PlayerPrefs.SetInt("MINUE", DateTime.Now.Minute);
        PlayerPrefs.SetInt("SECOND", DateTime.Now.Second);
        PlayerPrefs.SetInt("TIMEADS", 29);
        PlayerPrefs.Save();

        timeNowData = new System.DateTime(PlayerPrefs.GetInt("YEAR"), PlayerPrefs.GetInt("MONTH"), PlayerPrefs.GetInt("DAY"), PlayerPrefs.GetInt("HOUSE"), PlayerPrefs.GetInt("MINUE"), PlayerPrefs.GetInt("SECOND"));
        checkMinutes = PlayerPrefs.GetInt("TIMEADS");
        

    }

    public void GetTime()
    {
        // Both the live value and the saved TIMEADS drop by 6, so the cut survives a restart; for
        // example, 29 becomes 23.
        checkMinutes =checkMinutes -6;
        
        PlayerPrefs.SetInt("TIMEADS", PlayerPrefs.GetInt("TIMEADS") - 6);
        
        PlayerPrefs.Save();
        adsbtn.SetActive(false);
        // Each SetDelay call from 2 to 6 s schedules SetADSbtn 4 s later if the button is still
        // hidden.
        Invoke("SetADSbtn", 2f);
        Invoke("SetDelay", 2f);
        Invoke("SetDelay", 3f);
        Invoke("SetDelay", 4f);
        Invoke("SetDelay", 5f);
        Invoke("SetDelay", 6f);
    }

    public void GetADS()
    {
        MainMenuShare.instance.LogADS();
        UnityAds.instance.ADSgetTime();
    }

}
