/*
 * Plays a chain of duels driven by the private check field. Update compares the x of the first
 * child of each fighter's animator transform and, at set gaps, advances check and reruns
 * DelayStart or DelayPlay, which run only the block for the new value. DelayStart handles states
 * 1, 3 and 5 and ends by freezing two animators and reporting completion to Uimanager. Play,
 * called from outside, resumes from state 5, and DelayPlay then handles 7 and 8 for the final
 * blow.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Story47 : MonoBehaviour
{
    public static Story47 instance;
    public Playerlv3 playerBlack;
    public Playerlv3 playerBlack1;
    public Playerlv3 playerBlack2;
    public Playerlv3 playerBlue;
    public Playerlv3 playerBlue1;
    public Playerlv3 playerBlue2;
    public Material mt;
	public Transform stopCheck;
    /// <summary>
    /// States 0, 2, 4, 6 and 7 are waited on in Update; 1, 3, 5, 7 and 8 have coroutine blocks.
    /// </summary>
    private int check = 0;


    void Start() {
        instance = this;
        StartCoroutine(DelayStart());

    }
    public IEnumerator DelayStart() {
        // Each fighter gets its own uniform scale, ranging from 1.3 up to 5 for playerBlack2, and
        // all three blue fighters get the material mt.
        if (check == 0) {
            playerBlack.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            playerBlue1.transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
            playerBlack1.transform.localScale = new Vector3(2f, 2f, 2f);
            playerBlack2.transform.localScale = new Vector3(5f, 5f, 5f);
            playerBlue2.transform.localScale = new Vector3(2.8f, 2.8f, 2.8f);
            playerBlack.Run(true);
            playerBlue.Run(false);

            playerBlue.ColorChange(mt);
            playerBlue1.ColorChange(mt);
            playerBlue2.ColorChange(mt);
        }
        if (check == 1) {

            playerBlack.amin.SetFloat("Blend", 0.5f);
            playerBlack.amin.SetTrigger("kick");
            yield return new WaitForSeconds(0.7f);
            SoundManager.instance.hitFight.Play();
            playerBlue.Ondie();
            playerBlue.OnDieFocore3D(new Vector3(3, 3, 0));
            yield return new WaitForSeconds(0.5f);
            playerBlack.amin.SetFloat("Blend", 1);
            playerBlue1.Run(false);
            // At state 2, Update waits for playerBlack to come within 2 units of playerBlue1, who
            // starts running here.
            check = 2;
        }
		if(check==3)
		{
            playerBlue1.amin.SetFloat("Blend", 0.125f);
            playerBlue1.Turning(0);
            playerBlue1.amin.SetTrigger("kick");
            yield return new WaitForSeconds(0.7f);
            SoundManager.instance.hitFight.Play();
            playerBlack.Ondie();
            playerBlack.OnDieFocore3D(new Vector3(-4, 4, 0));
            yield return new WaitForSeconds(0.5f);
            playerBlue1.amin.SetFloat("Blend", 1);
            playerBlack1.Run(true);
            // The run passes to playerBlack1; Update moves to 5 once playerBlack1 is within 3
            // units of playerBlue1.
            check = 4;
        }
        if(check==5)
		{
            playerBlack1.amin.SetFloat("Blend", 0.25f);
            playerBlack1.amin.SetTrigger("kick");
            yield return new WaitForSeconds(0.5f);
            SoundManager.instance.hitFight.Play();
            playerBlue1.Ondie();
            playerBlue1.OnDieFocore3D(new Vector3(5, 5, 0));
            yield return new WaitForSeconds(0.5f);
            playerBlack1.amin.SetFloat("Blend", 1);
			yield return new WaitForSeconds(1f);
            playerBlue2.OnWaking(false);
			yield return new WaitForSeconds(1.8f);
			playerBlack1.CreateIcon();
			// Short pause between creating the icon and reading its Icon component.
			yield return new WaitForSeconds(0.02f);
			playerBlack1.icon.GetComponent<Icon>().Loadicon("het");
			yield return new WaitForSeconds(1f);
			playerBlack1.amin.SetFloat("Blend", 0);
			playerBlack1.Run(false);
			yield return new WaitForSeconds(0.6f);
			playerBlack1.icon.GetComponent<Icon>().MakeText("Help ...");
            // Both animators stop here and stay frozen until DelayPlay re-enables them at check 5.
            playerBlack1.amin.enabled=false;
            playerBlue2.amin.enabled=false;
           	Uimanager.instance.OnOnCompleteStartStory();
           
        }
        
        yield return new WaitForSeconds(0);
    }

  
    public void Play()
	{
		StartCoroutine(DelayPlay());
	}
    public IEnumerator DelayPlay() {
		// Acts only once the opening has reached 5: after 1 s the frozen animators resume, and
		// check 6 lets Update watch stopCheck.
		if (check==5)
		{
			 yield return new WaitForSeconds(1f);
            playerBlack1.amin.enabled=true;
            playerBlue2.amin.enabled=true;
            check =6;
		}
		if(check == 7) {
            
                playerBlue2.amin.SetFloat("Blend", 1);
                playerBlue2.amin.SetTrigger("idie");
                playerBlack2.OnWaking(true);
            
        }
        if(check == 8) {
            playerBlack2.amin.SetTrigger("kick");
            yield return new WaitForSeconds(0.5f);
            CameraManager.instance.StartCoroutine(CameraManager.instance.Vibrate());
            SoundManager.instance.hitFight.Play();
            playerBlue2.Ondie();
            playerBlue2.ShowDP3D();
            playerBlue2.OnDieFocore3D(new Vector3(5, 5, 0));
            yield return new WaitForSeconds(0.5f);
            playerBlack2.OnWaking(true);

        }
        yield return new WaitForSeconds(0);
    }


    void Update() {
        
        if (check == 0) {
            if (playerBlack.amin.transform.GetChild(0).position.x > playerBlue.amin.transform.GetChild(0).position.x - 5) {
                check = 1; StartCoroutine(DelayStart());
            }
        }
		if (check == 2) {
            if (playerBlack.amin.transform.GetChild(0).position.x > playerBlue1.amin.transform.GetChild(0).position.x - 2)
				{
                    check=3;StartCoroutine(DelayStart());
                }
        }
		if(check == 4){
            if (playerBlack1.amin.transform.GetChild(0).position.x > playerBlue1.amin.transform.GetChild(0).position.x - 3) {
                check = 5; StartCoroutine(DelayStart());
            }
        }
		if(check == 6){
            // Moves to 7 once playerBlue2's tracked point is at a lower x than stopCheck.
            if(stopCheck.position.x > playerBlue2.amin.transform.GetChild(0).position.x){
				check = 7;
                StartCoroutine(DelayPlay());
			}
        }
        if(check == 7){
            // A 5-unit gap starts the final blow; with playerBlue2 at x = 10, it fires when
            // playerBlack2 passes x = 5.
            if(playerBlack2.amin.transform.GetChild(0).position.x > playerBlue2.amin.transform.GetChild(0).position.x - 5){
				check = 8;
                StartCoroutine(DelayPlay());
			}
        }
        


    }
}
