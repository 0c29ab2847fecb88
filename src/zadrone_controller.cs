/*
 * Declares the touch-control states and a choice of X, Y or Z axis.
 */
using UnityEngine;

[System.Serializable]
public enum ControlState 
{
	WaitingForFirstTouch,
	WaitingForSecondTouch,
	
	MovingCharacter,
	WaitingForMovement,
	
	ZoomingCamera,
	RotatingCamera,
	
	WaitingForNoFingers
}

[System.Serializable]
public enum ConstraintAxis
{
	X,
	Y,
	Z
}
