/*
 * Draws a boxed button whose rectangle is derived each frame from the screen size, and reloads
 * scene 0 with a particle effect when a touch begins inside it.
 */
using UnityEngine;
 
public class guipick : MonoBehaviour {
 		    public Rect Rect = new Rect(Screen.width,Screen.height,Screen.width,Screen.height); 
          public float HorizontalPositionx;       
         public float VerticalPositiony;
		    public float Width;
		    public float Height;
		    public GUIStyle custom;
		    
		    public Transform particle;
		    void Update () {
		    // Each field is a divisor, not a size: with Screen.width 1280 and HorizontalPositionx
		    // 4, x is 320.
		    Rect.y = Screen.height/VerticalPositiony; 
		    Rect.x = Screen.width/HorizontalPositionx;  
		    Rect.height = Screen.height/Height; 
		    Rect.width = Screen.width/Width; 
		    
		    
		        // Mouse y is flipped because Input counts from the bottom while GUI rectangles
		        // count from the top.
		        if (Rect.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
        if(Input.touchCount > 0)
		        if (Input.GetTouch(0).phase == TouchPhase.Began) {
            
		          Instantiate(particle, transform.position, transform.rotation);
		          Application.LoadLevel(0); // загрузили сцену
		        } 
		        
		     }
		     
		     void OnGUI () {
            GUI.Box(Rect, "Button Rect", custom);
		  }
		          
		          
		    
		    
		    
}
