/*
 * In boss mode during gameplay, keeps one boss alive: when none exists it waits 5 s and then
 * instantiates prefab b at this object's position; while the boss lives, the timer stays at 5.
 */
using UnityEngine;

public class RaidBoss : MonoBehaviour {
public GameObject b;
	[System.NonSerialized]
	public static int RaidMode;

 private GameObject GameRaidBoss;

private float timeCreate = 5;
private int timeForCreating;

void Start () {
}

void Update () {

if(MenuAnimate.room_main == 1 && RaidMode == 1){
	

	if(!GameRaidBoss){
	
		if(!(timeCreate >= 0)){ 
			timeCreate = 0;
			
			
			GameRaidBoss = (GameObject)Instantiate(b, transform.position, Quaternion.identity);   
		} else { timeCreate -= Time.deltaTime; }   
		
		
		
		
	} else { timeCreate = 5; }

	
	} 
}
	}
