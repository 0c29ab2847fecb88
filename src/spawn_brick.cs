/*
 * Counts down frames, then creates one brick at this spot and passes it this spawner's transform
 * through _setMyHost. _setRespawn starts the countdown again.
 */
using UnityEngine;

[System.Serializable]
public class spawn_brick : MonoBehaviour
{
	public GameObject brick;
	public int time_resp;

	private float time_end;
	private GameObject br;
	
	public int respavn;

//////////////////////////////////////////	
	public virtual void Start ()
	{
		time_end = time_resp;
		// The suffix runs from 1 to 99999.
		transform.name = "spawnID" + Random.Range (1, 100000);
	}

//////////////////////////////////////////
	public virtual void Update ()
	{
		
		time_end -= 1;
		if (respavn == 0)
			{
				if (time_end > 0) 
					{
					} else
					{
						respavn = 1;
						br = (GameObject)Instantiate(brick, transform.position, Quaternion.identity);
						br.SendMessage("_setMyHost", transform);
					}			
			} 
	}
	
//////////////////////////////////////////
	public virtual void _setRespawn ()
	{
		respavn = 0;
		// Uses a fixed 80-frame delay; time_resp sets only the first spawn.
		time_end = 80;
	}

}
