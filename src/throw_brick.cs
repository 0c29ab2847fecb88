/*
 * The thrown brick: flies from the throw point away from the player onto the wall (z -18), then
 * down it. The first standing zombie it comes within reach of is knocked off ("dead_zomb"); a brick
 * that hits nothing is gone below the wall (y -75).
 */
using UnityEngine;

[System.Serializable]
public class throw_brick : MonoBehaviour
{
	public float speed = 2;
	public float reach = 8;

//////////////////////////////////////////
	public virtual void Update ()
	{
		var pos = transform.position;
		if (pos.z > -18)
			pos.z = pos.z - speed;
		else
			pos.y = pos.y - speed;
		transform.position = pos;

		foreach (GameObject zombie in GameObject.FindGameObjectsWithTag("Zombie"))
			{
				float dist = Vector3.Distance(zombie.transform.position, transform.position);
				if (zombie.transform.name == "Zombie" && !(dist >= reach))
					{
						zombie.transform.name = "dead_zomb";
						Destroy(gameObject, 0);
						return;
					}
			}

		if (!(transform.position.y > -75))
			{
				Destroy(gameObject, 0);
			}
	}
}
