/*
 * Covers the whole screen with test_modeScreen on every GUI pass while enabled, stretched to the
 * current width and height.
 */
using UnityEngine;

[System.Serializable]
public class test_mode : MonoBehaviour
{
	public Texture2D test_modeScreen;

//////////////////////////////////////////	
	public virtual void Start ()
	{
		
	}
	
//////////////////////////////////////////
	public virtual void OnGUI ()
	{
		GUI.DrawTexture ( new  Rect (0,0, Screen.width, Screen.height), test_modeScreen);
	}

//////////////////////////////////////////
	public virtual void Update ()
	{
		
	}	
}
