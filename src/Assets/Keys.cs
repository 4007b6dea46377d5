/*
 * Moves a sprite each frame by Lerp toward position. For the first 0.5 s that is one random point
 * beside and below its start. After that it tracks taget. Within 0.5 units of taget it plays its
 * sound, hides, stops moving and is destroyed a second later.
 */
using UnityEngine;

public class Keys : MonoBehaviour
{
	public  Transform taget;
	float Speed;
	bool isMoveChange;
	private Vector3 position;
	private bool dithang;
	private bool move=true;

	// Use this for initialization
	void Start()
	{
		isMoveChange = false;
		Invoke("Changed",0.5f);
		Speed = Random.Range(3f, 8f);
	}
	private void Changed()
    {
		isMoveChange = true;
		Invoke("DiThang", 0.1f);
	}
	private void DiThang()
    {
		dithang = true;
	}
	// Update is called once per frame
	void Update()
	{
		if(!move)
        {
			return;
        }   
		if (isMoveChange)
		{
			if (taget)
			{
				position = taget.position;
			}
		}
		else
		{
			// position is Vector3.zero until first set, so the random scatter point is picked only
			// once; the integer Random.Range gives an x offset from -5 to 4.
			if (taget && position == Vector3.zero)
			{
				position = new Vector3(transform.position.x + Random.Range(-5, 5), transform.position.y - Random.Range(0f, 10f), transform.position.z);
			}
		}
		
		if (taget)
		{
			
				transform.position = Vector3.Lerp(transform.position, position, Time.deltaTime *2f);
			if (Vector2.Distance(transform.position, taget.position) < 0.5f)
			{
				Uimanager.instance.StartCoroutine(Uimanager.instance.AddKeyEffEnd());
				GetComponent<AudioSource>().Play();
				GetComponent<SpriteRenderer>().enabled = false;
				move = false;
				Destroy(gameObject,1f);
			}
		}
	}


}
