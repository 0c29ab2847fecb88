/*
 * Keeps this object's audio volume in line with one static Volume value shared by every instance,
 * and copies it only when the two differ.
 */
using UnityEngine;

[System.Serializable]
public class gameMusic : MonoBehaviour
{
		public float thisVolume;
		[System.NonSerialized]
		public static float Volume;
	
	// game background music

//////////////////////////////////////////	
	public virtual void Start ()
	{
			thisVolume = audio.volume;
	}
	
//////////////////////////////////////////
	public virtual void Update ()
	{
		if (thisVolume != Volume)
			{
				audio.volume = Volume;
				thisVolume = Volume;
			}
	}
}
