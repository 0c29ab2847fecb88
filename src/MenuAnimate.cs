/*
 * Runs the menu and screen state machine for the game, keyed on the shared static room_main: 0 is
 * the title menu, 3 is mode selection, 2 is the game-over screen, and any other value (set to 1 by
 * the other scripts) is gameplay. Update turns the on-screen Joystick controls and their
 * GUITextures on or off to match the state, and starts or stops the music. OnGUI draws the
 * matching screen, plays its slide-in animations and reads taps or keys to move between states.
 * Other scripts such as cZombies change room_main from outside, and RaidBoss reads it.
 */
using UnityEngine;
using UnityScript.Lang;


[System.Serializable]
public class MenuAnimate : MonoBehaviour {
	 
	/// <summary>
	/// Shared by every script that reads or writes the state; Start resets it to 0, so each scene
	/// load opens on the title menu.
	/// </summary>
	[System.NonSerialized] 
	public static int  room_main;
	

public Texture2D background_image; 
public Texture2D introText_image; 
public Texture2D zombie1_image; 
public Texture2D zombie2_image; 
 
private Vector2 windowPosition; 


public Joystick key_left;
public Joystick key_right;
public Joystick key_space;
public Joystick key_attack;
 
/// <summary>
/// Pixel offsets for the title slide-in. Each OnGUI pass in state 0 lowers them toward 0, and
/// menu_animateRefresh puts them back to these start values.
/// </summary>
private float zombie1_anim = 250;
private float zombie2_anim = 250;
private float text_anim = 300;
	

public Joystick tuchNewGame;
public Joystick tuchBossGame;
public Joystick tuchNormGame;

public Joystick RETURN_tuch;
public Joystick BACKMENU_tuch;


public Texture2D newGameTex2D;
public Texture2D gameOverTexture; 



/// <summary>
/// timeBlink counts down 0.8 s at a time; each time it runs out, size_add flips between 0 and 1 so
/// the New Game button blinks.
/// </summary>
public float timeBlink; 
private float size_add;

public int privScores;
public string StringScores_tabler; 
public Texture2D texture_tabler; 
 
 
public Font font; 

/// <summary>
/// Holds the best score as single-character strings, one per drawn digit, filled by
/// createTableText.
/// </summary>
public Array scoresArray = new Array();
 
 public GameObject music_play;

/// <summary>
/// Lockout timer in seconds; while it is 0 or more, menu taps are ignored, so the tap that opened a
/// screen is not also read as a choice on it.
/// </summary>
private float timeOpenNewGame;

	/// <summary>
	/// Slide offset for the game-over screen; cZombies.GameOver sets it back to 800 before each
	/// run.
	/// </summary>
	[System.NonSerialized]
	public static float GOtimeMove = 800;
 
	void Start () {
	room_main = 0;
}
	

private int lastScores; 
	
	void Update () {
// lastScores holds the saved float cut to an int, so the table is rebuilt once when the stored
// best changes and not on every frame.
if(lastScores != PlayerPrefs.GetFloat("myScores")){ //если обновились очки, то обновить таблицу
StringScores_tabler = null;
StringScores_tabler = createTableText(PlayerPrefs.GetFloat("myScores")); 
lastScores = (int)PlayerPrefs.GetFloat("myScores");

}
	
	
	// Title menu: gameplay and game-over controls are off, only the New Game touch zone is live,
	// and the music is stopped.
	if(room_main == 0){
        key_left.enabled = false; 
       key_right.enabled = false;  
       key_space.enabled = false;  
       key_attack.enabled = false;
	   
	 RETURN_tuch.enabled = false;   
	   BACKMENU_tuch.enabled = false;  
	((GUITexture)RETURN_tuch.transform.GetComponent(typeof(GUITexture))).enabled = false;   
	   ((GUITexture)BACKMENU_tuch.transform.GetComponent(typeof(GUITexture))).enabled = false; 
	   
	   
	   tuchNewGame.enabled = true;   
	   ((GUITexture)tuchNewGame.transform.GetComponent(typeof(GUITexture))).enabled = true;    
	   
	   
     tuchBossGame.enabled = false;    
	   tuchNormGame.enabled = false;   
	   
	  
	  if(music_play.audio.isPlaying)  music_play.audio.Stop(); 
	   
	}else if(room_main == 2){
	RETURN_tuch.enabled = true;   
	   BACKMENU_tuch.enabled = true;  
	((GUITexture)RETURN_tuch.transform.GetComponent(typeof(GUITexture))).enabled = true;   
	   ((GUITexture)BACKMENU_tuch.transform.GetComponent(typeof(GUITexture))).enabled = true;  
	   
	} else if(room_main == 3)
	{  
	  tuchBossGame.enabled = true;    
	   tuchNormGame.enabled = true;  
	} else {  
	
	  key_left.enabled = true; 
       key_right.enabled = true; 
       key_space.enabled = true;  
       key_attack.enabled = true;
	   
	   RETURN_tuch.enabled = false;   
	   BACKMENU_tuch.enabled = false;  
	   
	     tuchBossGame.enabled = false;    
	   tuchNormGame.enabled = false;  
	   

	   
	  ((GUITexture)RETURN_tuch.transform.GetComponent(typeof(GUITexture))).enabled = false;   
	   ((GUITexture)BACKMENU_tuch.transform.GetComponent(typeof(GUITexture))).enabled = false;  
	    tuchNewGame.enabled = false;    
	    ((GUITexture)tuchNewGame.transform.GetComponent(typeof(GUITexture))).enabled = false; 
	 
	  
	   
	   
	   // Gameplay state: music is started only if it is not already playing, so it is not
	   // restarted on every frame.
	   if(!music_play.audio.isPlaying)  music_play.audio.Play();
	   
	}
	 
	}
	 
	void OnGUI () {
 
		 if(room_main == 0){


// Runs once per OnGUI call: e.g. when timeBlink drops below 0 it is reset to 0.8 and size_add goes
// from 1 to 0 or from 0 to 1.
if(!(timeBlink >= 0)){ 
timeBlink = 0.8f;
if(size_add == 0)
size_add = 1;
else
size_add = 0; 
} else { timeBlink -= Time.deltaTime; }

		 
 		 GUI.DrawTexture(new Rect(windowPosition.x,windowPosition.y,Screen.width,Screen.height), background_image ); 
 		  GUI.DrawTexture(new Rect(windowPosition.x,windowPosition.y-text_anim,Screen.width,Screen.height), introText_image ); 
 		 	 // Each image slides in and then stays still: text_anim drops 4 per call, so from 300
 		 	 // it reaches 0 after 75 calls, and the zombie offsets drop 4.5 from 250.
 		 	 if(!(text_anim >0)){ text_anim = 0 ; } else { text_anim-=4; }
 		  GUI.DrawTexture(new Rect(windowPosition.x-zombie2_anim,windowPosition.y,Screen.width,Screen.height), zombie2_image ); 
 		 	 if(!(zombie2_anim >0)){ zombie2_anim = 0 ; } else { zombie2_anim-=4.5f; }
		  
 		  GUI.DrawTexture(new Rect(windowPosition.x,windowPosition.y+zombie1_anim,Screen.width,Screen.height), zombie1_image ); 
 		 	 if(!(zombie1_anim >0)){ zombie1_anim = 0 ; } else { zombie1_anim-=4.5f; }
			 
 		    
			GUI.Label(new Rect(windowPosition.x+13, windowPosition.y+(Screen.height - 126), 500,250), texture_tabler);  
			GUI.skin.font = font;
			GUI.skin.label.normal.textColor = Color.black; 
			GUI.skin.label.fontSize = 34;  
			// Digits are placed 23 px apart from x+25, so a nine-digit table spans about 207 px.
			for (var i =0; i< scoresArray.length; i++)   
			GUI.Label(new Rect(23*i+(windowPosition.x+25), windowPosition.y+(Screen.height - 80), 3000,500), "" + scoresArray[i]);  
			GUI.skin.label.normal.textColor = Color.white; 
			
			Rect b = tuchNewGame.touchZone;
		 	 // touchZone is measured from the bottom of the screen, while GUI coordinates start at
		 	 // the top, hence Screen.height-(y+height); with size_add at 0 the button is drawn at
		 	 // zero size, which makes it blink.
		 	 GUI.DrawTexture(new Rect(b.x,Screen.height-(b.y+b.height),b.width*size_add,b.height*size_add), newGameTex2D); 

if(!(timeOpenNewGame >=0)){
		 // Moving to mode selection resets RaidMode to normal and sets a 2 s lockout, so the same
		 // tap cannot also pick a mode.
		 if(Input.GetKeyDown ("space") || tuchNewGame.tapCount == 1){ 
		 tuchNewGame.tapCount = 0; 
		 room_main = 3;
		  timeOpenNewGame = 2;
          RaidBoss.RaidMode = 0;
		 }
		 

} else { timeOpenNewGame -= Time.deltaTime; }

		} else if(room_main == 3){ 
		 
		 GUI.DrawTexture(new Rect(windowPosition.x,windowPosition.y,Screen.width,Screen.height), BGimage ); 
		 
		 
// Once the lockout has run out it is held at 0. From then on B or the boss tap starts gameplay
// with RaidMode 1, and N or the normal tap starts it with RaidMode 0.
if(!(timeOpenNewGame >=0)){timeOpenNewGame = 0;
		 if(Input.GetKeyDown ("b") || tuchBossGame.tapCount == 1){ 
		  tuchBossGame.tapCount = 0;
		 room_main = 1; 
		    RaidBoss.RaidMode = 1;
		 } 

		 if(Input.GetKeyDown ("n") || tuchNormGame.tapCount == 1){ 
		 		   tuchNormGame.tapCount = 0;
		 room_main = 1;
		     RaidBoss.RaidMode = 0;
		 } 
		 
} else { timeOpenNewGame -= Time.deltaTime; }

		 GUI.Label(new Rect(windowPosition.x+Screen.width/2-190, windowPosition.y+Screen.height/2-110, 260,260), BossIcon);  
		 GUI.Label(new Rect(windowPosition.x+Screen.width/2+30, windowPosition.y+Screen.height/2-110, 260,260), NormalMode);  
		 
		 
		} else if(room_main == 2){ 
		
		// GOtimeMove drops 4 per call from 800, so the game-over image slides down into place over
		// 200 calls.
		if(!(GOtimeMove >=0)){ GOtimeMove = 0 ; } else { GOtimeMove-=4; }
 		  GUI.DrawTexture(new Rect(windowPosition.x,windowPosition.y-GOtimeMove,Screen.width,Screen.height), gameOverTexture ); 
	
		Vector3 returnPos = RETURN_tuch.transform.position;
		// Buttons slide with the image: the y value is -GOtimeMove/500, e.g. -1.6 at 800 and 0
		// once the slide ends.
		returnPos.y = -GOtimeMove/250/2;
		RETURN_tuch.transform.position = returnPos;
		
		Vector3 backMenuPos = BACKMENU_tuch.transform.position;
		backMenuPos.y = -GOtimeMove/250/2;
		BACKMENU_tuch.transform.position = backMenuPos;
		 
		 
			GUI.skin.font = font;
			GUI.skin.label.fontSize = 34;
		GUI.Label(new Rect(windowPosition.x+(Screen.width/2 -70)+GOtimeMove, windowPosition.y+Screen.height/2-20, 3000,500), "Scores    " + scores._allScores); 
			GUI.skin.label.fontSize = 30;
		GUI.Label(new Rect(windowPosition.x+(Screen.width/2 -70)-GOtimeMove, windowPosition.y+Screen.height/2+30, 3000,500), "KILLS            " + scores._allKills);   
		
		// Retry lets cZombies restart the level. Back to menu returns to state 0 and sets the 2 s
		// lockout, so the tap does not also press New Game.
		if(Input.GetKeyDown ("r") || RETURN_tuch.tapCount == 1 ){ cZombies.returnLevel(); RETURN_tuch.tapCount = 0; }
		if(Input.GetKeyDown ("m") || BACKMENU_tuch.tapCount == 1){ cZombies._backMenu(); timeOpenNewGame = 2; BACKMENU_tuch.tapCount = 0;  }

	 
 } 

  }
 

public void menu_animateRefresh() {
zombie1_anim = 250;
zombie2_anim = 250;
text_anim = 300;		
}

public Texture2D BossIcon;
public Texture2D NormalMode;
public Texture2D BGimage;
public int SelectedMode;

/// <summary>
/// Pads the score with leading zeros to nine characters and stores each character in scoresArray.
/// For example, 1234 gives five zeros, "000001234", and nine entries. A value longer than nine
/// characters is split as it is, with no padding.
/// </summary>
public string createTableText(object score) {

int length1 = score.ToString().Length;
int i = 0; 
 
  string justZerro = ""; 
 string tableString = "";
 
scoresArray.Clear();
 

if(length1 <= 9){
for (var j = 9 - length1; i < j; i++)  
justZerro = justZerro + "0";
 
}
justZerro = justZerro + "" + score.ToString(); //string...
i = 0; 
for (; i < justZerro.Length; i++) { 
scoresArray.Add(justZerro.Substring(i, 1));
 
} 

// Always returns an empty string; the drawn table comes only from scoresArray.
return tableString; 
}

	
}
