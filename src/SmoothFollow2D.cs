/*
 * Eases this object's x and y toward the target's position each frame, with a separate SmoothDamp
 * call per axis so z is never touched.
 */
using UnityEngine;

[System.Serializable]
public class SmoothFollow2D : MonoBehaviour
{
	public Transform target;
	public float smoothTime = 0.3f;
	
	private Transform thisTransform;
	/// <summary>
	/// Per-axis speeds that SmoothDamp carries from one frame to the next.
	/// </summary>
	private Vector2 velocity;
	
	public virtual void Start()
	{
		thisTransform = transform;
	}
	
	public virtual void Update ()
	{
		var posX = thisTransform.position;
		posX.x = Mathf.SmoothDamp(posX.x, target.position.x, ref velocity.x, smoothTime);
		thisTransform.position = posX;
		var posY = thisTransform.position;
		posY.y = Mathf.SmoothDamp(posY.y, target.position.y, ref velocity.y, smoothTime);
		thisTransform.position = posY;
	}
}
