/*
 * Spawns zombies and moves through levels while room_main is 1, using statics shared with scores,
 * MenuAnimate and ControllJava. Setting refresh_level to 0 (from _backMenu or returnLevel) makes
 * the next gameplay Update call GameOver, which fully resets the run. Each level first spawns
 * CreateMobs zombies at shrinking intervals, then waits until the level's kill count equals
 * MobsEndLevel and no boss is up before moving to the next level.
 */
using UnityEngine;

public class cZombies : MonoBehaviour {

	public GameObject Zombie_One;
   	public GameObject strong_head; 
	public GameObject Zombie_Athlete;
	
	[System.NonSerialized]
	public static int CreateMobs = 5;
	[System.NonSerialized]
	public static int MobsEndLevel;
	[System.NonSerialized]
	public static float CreateMobsTime;
	[System.NonSerialized]
	public static float CreateMobsTimeMAX;
	
	public int monst_;
	public int for_mobs;
	private float nextZombieTime;
	private float spawnRate = 4.5f;
	
	

	[System.NonSerialized]
	public static float  speed_monsters;
public	Texture2D[] skinsMonsters;
	

	[System.NonSerialized]
	public static int refresh_level;
	[System.NonSerialized]
	public static int  BossIsUp;
	

	void Start () {
	CreateMobsTime = 6;
	CreateMobsTimeMAX = 7; 
	speed_monsters = 0.18f;
	}
	
 
	void Update () {
 
 
if(MenuAnimate.room_main == 1){

if(refresh_level == 0){
GameOver();
spawnRate = 4.5f;
refresh_level = 1;
}
	

if(scores.thisLevel == 1)
MobsEndLevel = scores.thisLevel + 4;

 


 
    // CreateMobsTime is an opening delay: GameOver sets it to 6, and level changes do not reset
    // it, so later levels begin spawning at once.
    if(CreateMobs > 0){  

if(!(CreateMobsTime >0)){
 
	if (Time.time > nextZombieTime) { 
	
	int randomMonsters = Random.Range(0, skinsMonsters.Length); 

	GameObject zombie = (GameObject)Instantiate(Zombie_One , transform.position, Quaternion.identity); 
  	zombie.SendMessage("changeSkin",skinsMonsters[randomMonsters]);
	nextZombieTime = Time.time + spawnRate;
			// Each spawn shortens the gap by 2%: 4.5 becomes 4.41, then 4.3218, and it is clamped
			// to at least 0.3.
			spawnRate *= 0.98f;
			spawnRate = Mathf.Clamp(spawnRate, 0.3f, 99f);
CreateMobs --;
	}


} else {   CreateMobsTime -= Time.deltaTime;
 

}
 
} else {  
 
 
 
 
// The check needs an exact match, so the level ends only when the kill count reaches MobsEndLevel
// exactly.
if(MobsEndLevel == scores._KillsLevel && BossIsUp == 0) //следущий уровень
{
scores._nextLevel();
			// Reads thisLevel after _nextLevel has run, so the zombie count is based on the level
			// just entered.
			CreateMobs = scores.thisLevel + 5;
			MobsEndLevel = CreateMobs;
			speed_monsters += 0.012f;
   switch (scores.thisLevel) { 
			case 5:
			CreateMobsTimeMAX += 2;
				break;
			case 10:
			CreateMobsTimeMAX += 2;
				break;
			case 15:
			CreateMobsTimeMAX += 2;
				break;
				            
			case 20:
			CreateMobsTimeMAX += 2;
				break;
			

		} 


// At levels 5, 10, 15 and 20 this nets +1.15 (+2 then -0.85); at other levels it drops 0.85 while
// above 2.5.
if(!(CreateMobsTimeMAX <=2.5f))
CreateMobsTimeMAX -= 0.85f;

 
  
 
}

  }


}

}  

   /// <summary>
   /// Returns to the title menu and removes every object tagged Zombie. refresh_level 0 makes the
   /// next run start with a full reset.
   /// </summary>
   static 	public void _backMenu() {
    
   MenuAnimate.room_main = 0;
     
 GameObject[] gos = GameObject.FindGameObjectsWithTag("Zombie") ;  
 		for (int i=0; i< gos.Length; i++)	
     Destroy (gos[i]);  
 
refresh_level = 0;  
 
    }
  /// <summary>
  /// Saves the run's score as the new best only if it is higher, then shows the game-over screen.
  /// </summary>
  static 	public void MenuGameOver() { 
//лучшие очки
  if(scores._allScores > PlayerPrefs.GetFloat("myScores")){
PlayerPrefs.SetFloat("myScores",scores._allScores);
Debug.Log ("new record");
}
MenuAnimate.room_main = 2; 
 

}
    /// <summary>
    /// Resumes gameplay with refresh_level 0, so the next Update runs GameOver and the game
    /// restarts from the first level.
    /// </summary>
    static 	public void returnLevel() {

refresh_level = 0;  //чтоб возвращала
MenuAnimate.room_main = 1;

    }	  
	
	

	
   /// <summary>
   /// Clears zombies and resets scores, spawn counters, monster speed and the player's state. The
   /// player is then set back to x 0, facing yaw -180.
   /// </summary>
   static	public void GameOver() { 
  MenuAnimate.GOtimeMove = 800;
  //delete mobs
    GameObject[] gos = GameObject.FindGameObjectsWithTag("Zombie") ;  
 		for ( int i=0; i< gos.Length; i++)	
 	Destroy (gos[i]);  
 
//restart vars
BossIsUp = 0;
scores._allScores = 0; 
scores._allKills = 0;

scores._KillsLevel = 0;  
scores.thisLevel= 0;  
scores._nextLevel(); 

CreateMobs = 5;
CreateMobsTime = 6;
CreateMobsTimeMAX = 5;

 speed_monsters = 0.18f;

ControllJava._pDead = false;
ControllJava.StatusKirpich = 0;
//restart player
 
ControllJava.restart_player(); 

Vector3 playerPos = ControllJava.myTransform.position;
playerPos.x = 0;

ControllJava.myTransform.position = playerPos;
ControllJava.myTransform.rotation = Quaternion.Euler(0, -180f, 0);  


}
}
