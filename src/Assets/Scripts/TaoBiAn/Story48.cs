/*
 * Stages two swordsmen who walk toward each other and strike rope targets, using the private check
 * field as state. DelayPlay handles states 0, 2 and 4, and Update moves from 1 to 2 and from 3 to
 * 4 when a fighter nears a marker. The scene ends by freezing both animators and reporting
 * completion to Uimanager; Play, called from outside, then runs PlayDelay for the second pair of
 * ropes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class Story48 : MonoBehaviour
{
    public static Story48 instance;
    public Playerlv3 playerLeft;
    public Playerlv3 playerRight;
    public Transform dayLeft1;
    public Transform dayRight1;
    public Rope left1;
    public Rope left2;
    public Rope right1;
    public Rope right2;
    int check = 0;
    public GameObject sword;
    public GameObject sword1;
	public GameObject effct;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        StartCoroutine(DelayPlay());
    }
    IEnumerator DelayPlay()
    {
        if (check == 0)
        {
            // Swords are parented to the right-hand bones so they follow the swing; the 1 s wait
            // comes before the first walk.
            sword.transform.SetParent(playerLeft.amin.GetBoneTransform(HumanBodyBones.RightHand));
            sword1.transform.SetParent(playerRight.amin.GetBoneTransform(HumanBodyBones.RightHand));
            yield return new WaitForSeconds(1f);
            playerLeft.amin.Play("walking17");
            playerRight.amin.Play("walking17");
            playerLeft.Turning(90);
            playerRight.Turning(-90);
            check = 1;
        }
        if (check == 2)
        {
            playerLeft.Turning(0); playerRight.Turning(180);
            // Pulses the animator integer check to 1 for 0.1 s and back to 0 as a one-shot signal;
            // the hit sound and ropes follow 1.2 s later.
            playerLeft.amin.SetInteger("check", 1);
            playerRight.amin.SetInteger("check", 1);
            yield return new WaitForSeconds(0.1f);
            playerLeft.amin.SetInteger("check", 0);
            playerRight.amin.SetInteger("check", 0);
            yield return new WaitForSeconds(1.2f);
            SoundManager.instance.woodHit.Play();
            left1.OnRope(); right1.OnRope();
            Instantiate(effct, left1.ropeSwing[0].transform.position, transform.rotation);
            Instantiate(effct, right1.ropeSwing[0].transform.position, transform.rotation);
            // Animators are switched off to hold the strike pose while the ropes react;
            // playerRight walks again after 2.5 s, and playerLeft 1.9 s after that.
            playerLeft.amin.enabled = false;
            playerRight.amin.enabled = false;
            yield return new WaitForSeconds(2.5f);
            playerRight.amin.enabled = true;
            playerRight.amin.Play("walking17");
            playerRight.Turning(-90);
            yield return new WaitForSeconds(1.9f);
            playerLeft.amin.enabled = true;
            playerLeft.amin.Play("walking17");
            playerLeft.Turning(90);
            check = 3;
        }
        if (check == 4)
        {
            playerLeft.Turning(0); playerRight.Turning(180);
            playerLeft.amin.SetInteger("check", 1);
            playerRight.amin.SetInteger("check", 1);
            yield return new WaitForSeconds(0.1f);
            playerLeft.amin.SetInteger("check", 0);
            playerRight.amin.SetInteger("check", 0);
            yield return new WaitForSeconds(0.6f);
            playerLeft.amin.enabled = false;
            playerRight.amin.enabled = false;
            Uimanager.instance.OnOnCompleteStartStory();
        }
    }
	public void Play(){
		StartCoroutine(PlayDelay());
	}
	/// <summary>
	/// Re-enables the animators that state 4 turned off, cuts the second ropes and freezes them
	/// again; 2 s later playerRight gets OnDieFocore3D with a zero vector, and after another second
	/// playerLeft walks on.
	/// </summary>
	public IEnumerator PlayDelay(){
		yield return new WaitForSeconds(1f);
        playerLeft.amin.enabled=true;
            playerRight.amin.enabled=true;
		yield return new WaitForSeconds(0.5f);
		SoundManager.instance.woodHit.Play();
		left2.OnRope();right2.OnRope();
		Instantiate(effct,left2.ropeSwing[0].transform.position,transform.rotation);
		Instantiate(effct,right2.ropeSwing[0].transform.position,transform.rotation);
		playerRight.BackPlayerToPosAmin();
		 playerLeft.amin.enabled=false;
            playerRight.amin.enabled=false;
		yield return new WaitForSeconds(2f);
		playerRight.OnDieFocore3D(new Vector3());
		yield return new WaitForSeconds(1f);
		playerLeft.amin.enabled=true;
		playerLeft.Turning(90);
		playerLeft.amin.Play("walking17");
	
	}
    // Update is called once per frame
    void Update()
    {
        if (check == 1)
        {
            // With dayLeft1 at x = 10, this fires once playerLeft passes x = 8.4; check is set
            // first so it fires once.
            if (playerLeft.amin.transform.position.x > dayLeft1.position.x-1.6f)
            {
                check = 2;
                StartCoroutine(DelayPlay());
				
            }
        }
        if (check == 3)
        {
            // Mirror of the left test: playerRight moves toward lower x, so this fires once it is
            // within 1.6 units of dayRight1 from the right.
            if (playerRight.amin.transform.position.x < dayRight1.position.x+1.6f)
            {
                check = 4;
                StartCoroutine(DelayPlay());
				
            }
        }
    }
}
