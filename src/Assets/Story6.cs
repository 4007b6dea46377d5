/*
 * Plays an elevator scene: DelayStart zooms and shifts the camera, sets both characters' blend
 * poses, starts the animator on thangmay with the elevator sound, shows emotion icons and starts a
 * repeating fart effect before signalling story completion. Play, called afterwards, halts further
 * farts and runs DelayPlay, where wcBoyTuc punches, walks over and kicks wcBoy away. Update
 * separately scrolls the material offset while check is 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story6 : MonoBehaviour
{
    public static Story6 instance;
    public GameObject thangmay;
    public GameObject thangMayTang;
    public GameObject wcBoy;
    public GameObject wcBoyTuc;
    public Material mt;
    public GameObject paticcalFart;
    public Transform postFart;
    public int check;
    public float delay;
    bool iscall = true;
    private void Awake()
    {
        instance = this;
    }
    private void Start()
    {
        StartCoroutine(DelayStart());
    }
    public IEnumerator DelayStart()
    {
        Camera.main.orthographicSize = 3;
        Uimanager.instance.isChoose = false;
        // The x offset stays at -0.355; Update keeps it and only advances y.
        mt.mainTextureOffset = new Vector2(-0.355f,0);
        CameraManager.instance.transform.Translate(0,-3,0);
        yield return new WaitForSeconds(1f);
        wcBoy.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.57f);
        wcBoyTuc.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.57f);
        yield return new WaitForSeconds(1f);
        SoundManager.instance.elevator.Play();
        thangmay.GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(5f);
        // The Loadicon calls below go through icon, which is read only after these CreateIcon
        // calls.
        wcBoy.GetComponent<Playerlv3>().CreateIcon();
        wcBoyTuc.GetComponent<Playerlv3>().CreateIcon();
        yield return new WaitForSeconds(2f);
        wcBoy.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoituoi");
        StartCoroutine(Fart());
        yield return new WaitForSeconds(2f);
        wcBoy.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoito");
        wcBoyTuc.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("met");
        wcBoyTuc.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.72f);
        yield return new WaitForSeconds(2f);
        Uimanager.instance.OnOnCompleteStartStory();
    }
    public IEnumerator Fart()
    {
        GameObject fart = Instantiate(paticcalFart);
        fart.transform.position = postFart.position;
        SoundManager.instance.fartShort.Play();
        yield return new WaitForSeconds(5f);
        // Each call spawns one puff and sound, then restarts itself after 5 s while iscall stays
        // true.
        if(iscall)
            StartCoroutine(Fart());
    }
    public void Play()
    {
        StopCoroutine(Fart());
        // With iscall false the running Fart loop ends after its current 5 s wait instead of
        // spawning another puff.
        iscall = false;
        StartCoroutine(DelayPlay());
    }
    IEnumerator DelayPlay()
    {
        yield return new WaitForSeconds(2f);
        wcBoyTuc.GetComponent<Playerlv3>().amin.transform.localPosition = new Vector3(0, -0.533f, 0.66f);
        wcBoyTuc.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 180, 0);
        wcBoyTuc.GetComponent<Playerlv3>().amin.SetTrigger("boxing");
        yield return new WaitForSeconds(0.3f);
        wcBoy.GetComponent<Playerlv3>().Ondie();
        wcBoy.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0);
        SoundManager.instance.hit.Play();
        yield return new WaitForSeconds(1f);
        wcBoyTuc.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0);
        // 25 steps of 0.06 move wcBoyTuc 1.5 units left over at least 0.25 s.
        for (int i = 0; i < 25; i++)
        {
            yield return new WaitForSeconds(0.01f);
            wcBoyTuc.transform.Translate(-0.06f, 0, 0);
        }
        wcBoyTuc.GetComponent<Playerlv3>().Turning(-90);
        wcBoyTuc.GetComponent<Playerlv3>().amin.Play("Kick");
        yield return new WaitForSeconds(0.5f);
        SoundManager.instance.hitFight.Play();
        wcBoy.GetComponent<Playerlv3>().OnDieFocore3D(new Vector3(-10, 5, 0));
        wcBoy.GetComponent<Playerlv3>().ShowDP3D();
        wcBoyTuc.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoi");
    }
    void Update()
    {
        if(check == 1)
        {
            // Example: after 10 s at check 1, delay has grown by 1.0, so the offset's y has
            // advanced by 1.0.
            delay += Time.deltaTime/10;
            mt.mainTextureOffset = new Vector2(-0.355f, delay);
        }
    }
}
