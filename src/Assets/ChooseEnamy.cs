/*
 * Attaches a selectable UI marker to a target transform. On start the marker adds itself to
 * Uimanager's choose list and hands itself to the target's Playerlv3 or Enamy component, and every
 * frame it follows the target. When picked through OnMouseChoose, it tells Uimanager, plays a
 * shrinking click effect and shows the play button. The mode (story or domino) and the level
 * decide whether first-time tutorial objects are hidden too.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ChooseEnamy : MonoBehaviour
{
    public Transform taget;
    // Start is called before the first frame update
    void Start()
    {
        // Added to the list whether or not the target has either component below; both checks run,
        // so a target carrying both gets this marker in each.
        Uimanager.instance.lisUiChoose.Add(gameObject);

        if (taget.GetComponent<Playerlv3>())
        {
            taget.GetComponent<Playerlv3>().choseUi = gameObject;
        }
        if (taget.GetComponent<Enamy>())
        {
            taget.GetComponent<Enamy>().choseUi = gameObject;
        }
    }
    /// <summary>
    /// Stops the Animator so it cannot overwrite the alpha, then fades the Image at child 0/1 to
    /// alpha 0.03; Color is a struct, so it is copied, edited and written back.
    /// </summary>
    public void Gradien()
    {
        GetComponent<Animator>().enabled = false;
        var color = transform.GetChild(0).GetChild(1).GetComponent<Image>().color;
        color.a = 0.03f;
        transform.GetChild(0).GetChild(1).GetComponent<Image>().color = color;
    }
    private void OnMouseDown()
    {
        Debug.Log("cc");
    }
    /// <summary>
    /// Does nothing unless Uimanager.isChoose is set. With Uimanager.isNew, story mode at level 33
    /// and domino mode at level 1 also show child 2 of the play button and hide the named tutorial
    /// objects; otherwise only the play button is shown, and a mode other than these two shows
    /// nothing.
    /// </summary>
    public void OnMouseChoose()
    {
        if (Uimanager.instance.isChoose)
        {
            Uimanager.instance.CheckChoose(gameObject);
            StartCoroutine(DelayEff());
            if (Managerlv.instance.AdModStyle == Mod.story)
            {
                if (Uimanager.instance.isNew &&Managerlv.instance.ValueLevel == 33)
                {
                    Debug.Log("xxx");
                    Uimanager.instance.playBtn.SetActive(true);
                    Uimanager.instance.playBtn.transform.GetChild(2).gameObject.SetActive(true);
                   
     
                    // GameObject.Find returns only active objects and gives null when none
                    // matches, hence the check before hiding.
                    var dieth = GameObject.Find("Dieth(Clone)");
                    if (dieth)
                    {
                        dieth.SetActive(false);
                    }
                    var howPlay = GameObject.Find("HowPlay");
                    if (howPlay)
                    {
                        howPlay.SetActive(false);
                    }
                }
                else
                {
                    Uimanager.instance.playBtn.SetActive(true);
                }
            }
            if (Managerlv.instance.AdModStyle == Mod.domino)
            {
                if (Uimanager.instance.isNew &&Managerlv.instance.ValueLevel == 1)
                {
                    Uimanager.instance.playBtn.SetActive(true);
                    Uimanager.instance.playBtn.transform.GetChild(2).gameObject.SetActive(true);


                    var dieth = GameObject.Find("Dieth(Clone)");
                    if (dieth)
                    {
                        dieth.SetActive(false);
                    }
                    var howPlay = GameObject.Find("HowPlay");
                    if (howPlay)
                    {
                        howPlay.SetActive(false);
                    }
                    var dm = GameObject.Find("dm");
                    if (dm)
                    {
                        dm.SetActive(false);
                    }
                }
                else
                {
                    Uimanager.instance.playBtn.SetActive(true);
                }
            }

        }
    }
    /// <summary>
    /// The effect at child 0/0/1 starts at scale 5 and shrinks by 0.25 per step over 20 steps with
    /// a 0.01 s wait between them, so the last step reaches 5 - 19 × 0.25 = 0.25 and is then
    /// hidden.
    /// </summary>
    IEnumerator DelayEff()
    {
        var effect = transform.GetChild(0).GetChild(0).GetChild(1).gameObject;
        var effect1 = transform.GetChild(0).GetChild(0).GetChild(2).gameObject;
        SoundManager.instance.UIClick.Play();
        for (int i = 0; i < 20; i++)
        {
            if (i == 0)
            {
                effect.SetActive(true);
                effect.transform.localScale = new Vector3(5, 5, 5);
            }
            else
            {
                effect.transform.localScale -= new Vector3(0.25f, 0.25f, 0.25f);
            }
            if (i == 19)
            {
                effect.SetActive(false);
            }

            yield return new WaitForSeconds(0.01f);

        }


    }
    // Update is called once per frame
    void Update()
    {
        // For a Playerlv3 target, x and y follow its amin object; otherwise they follow the
        // target's first child. Either way z sits 2 units below that child's z.
        if (taget.GetComponent<Playerlv3>())
        {
            transform.position = new Vector3(taget.GetComponent<Playerlv3>().amin.transform.position.x, taget.GetComponent<Playerlv3>().amin.transform.position.y,
                taget.GetChild(0).position.z - 2);
        }
        else
        {
            transform.position = new Vector3(taget.GetChild(0).position.x, taget.GetChild(0).position.y, taget.GetChild(0).position.z - 2);
        }
       
    }
}
