/*
 * Moves the camera sideways to follow the object tagged Player, with the mode chosen once per
 * screen size: 480x320 follows within fixed bounds, and 854x480 recentres at x zero and stops
 * following.
 */
using UnityEngine;

[System.Serializable]
public class CameraMover : MonoBehaviour
{
		private Vector2 HVGA480x320 = new Vector2 (480, 320);
		private Vector2 FVGA854x480 = new Vector2 (854, 480);
		
		private Vector2 myVGA = new Vector2 (0, 0);
		private int setHeidht;
		private int calltoCamera;
		
		Vector2 frame = new Vector2 (0, 0);


//////////////////////////////////////////	
	public virtual void Start ()
	{
		Debug.Log("Screen : " + Screen.width + " " + Screen.height);
	}
	
//////////////////////////////////////////
	public virtual void Update ()
	{	
		
			if (myVGA.x != Screen.width || myVGA.y != Screen.height )
				{
				setHeidht = 0;
				myVGA.x = Screen.width;
				myVGA.y = Screen.height;
				}
		
		
		// Runs once after each detected size change. Any other resolution keeps the earlier follow
		// mode and bounds.
		if (setHeidht == 0)
			{
				if (Screen.width == HVGA480x320.x && Screen.height == HVGA480x320.y)
					{
						calltoCamera = 1;
						frame.x = 14.4f;
						frame.y = -14.4f;
					}
				
				if (Screen.width == FVGA854x480.x && Screen.height == FVGA854x480.y)	
					{
						calltoCamera = 0;
						frame.x = 0;
						frame.y = 0;

						var resetPos = transform.position;
						resetPos.x = 0;
						transform.position = resetPos;
					}
				
				setHeidht = 1;
			}
		
		if (calltoCamera == 1)
			{
				var playerX = GameObject.FindWithTag("Player").transform.position.x;
				// Follows only while the player is strictly between -14.4 and 14.4: at x 10 the
				// camera moves to 10, and at 15 it stays where it is.
				if (!(playerX >= frame.x || playerX <= frame.y ))
					{
						var followPos = transform.position;
						followPos.x = playerX;
						transform.position = followPos;
					}
			}
}
}
