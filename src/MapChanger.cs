/*
 * Restyles the level whenever scores.thisLevel differs from the last level seen. It picks a random
 * light colour and, separately, a random background-and-wall material pair, then records the level
 * so this runs once per change.
 */
using UnityEngine;

[System.Serializable]
public class MapChanger : MonoBehaviour
{
		//// FOR_CHANGER
		public GameObject light_top;
		[System.NonSerialized]
		public static int  map_call = 1;
		public int map;
			
		public Color blueColorLight;
		public Color param_mapColorLight;
		public Color Light6_9;
			
		//// FOR_CHANGER
	
		public GameObject background_texture;
		public GameObject Wall_texture;
		
		public Material Level1_3B;
		public Material Level1_3W;
	
		public Material Level4_6B;
		public Material Level4_6W;
	
		public Material Level6_9B;
		public Material Level6_9W;
		
		public int change_of_weather;
		public int change_of;
	
//////////////////////////////////////////	
	public virtual void Start ()
	{
	}
	
//////////////////////////////////////////
	public virtual void Update ()
	{
		if (map != scores.thisLevel)
		{		
			//// FOR_CHANGER
			change_of = Random.Range(1, 4);
			change_of_weather = Random.Range(1, 4);

			if (change_of_weather == 1)
				{
					light_top.light.color = blueColorLight;
				} else
			if (change_of_weather == 2)
				{
					light_top.light.color = param_mapColorLight;
				} else
			if (change_of_weather == 3)
				{
					light_top.light.color = Light6_9;
				}		

			//// FOR_CHANGER
		
			if (change_of == 1)
					{	
						background_texture.renderer.material = Level1_3B;
						Wall_texture.renderer.material = Level1_3W;
					} else
			if (change_of == 2)
					{	
						background_texture.renderer.material = Level4_6B;
						Wall_texture.renderer.material = Level4_6W;
					} else
			if (change_of == 3)
					{	
						background_texture.renderer.material = Level6_9B;
						Wall_texture.renderer.material = Level6_9W;
					}	
			// Set last, so later frames skip this block until the level changes again.
			map = scores.thisLevel;	
		}
	}
}
