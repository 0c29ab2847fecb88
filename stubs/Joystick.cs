/*
 * Stand-in for the engine maker's mobile touch-pad asset (Joystick): a pad is a zone of the screen in
 * pixels, y up. While it is enabled and on, tapCount is 1 in each frame that a touch begun inside the
 * zone is still held, else 0; callers may set it back to 0 for the frame.
 */
using UnityEngine;

public class Joystick : MonoBehaviour
{
	public Rect touchZone;
	int tap;
	int readInFrame = -1;

	public int tapCount
	{
		get
		{
			if (readInFrame != Time.frameCount)
			{
				readInFrame = Time.frameCount;
				tap = 0;
				if (enabled && gameObject.active)
					for (int i = 0; i < Input.touchCount; i++)
						if (touchZone.Contains(Input.GetTouch(i).position)) tap = 1;
			}
			return tap;
		}
		set { readInFrame = Time.frameCount; tap = value; }
	}

	/// <summary>Turns the pad off: it reads no more touches.</summary>
	public void Disable()
	{
		gameObject.active = false;
		enabled = false;
	}
}
