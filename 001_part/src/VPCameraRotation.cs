/*
 * Circles the object around the world origin about the world up axis at 25 degrees per second.
 */
using UnityEngine;

[System.Serializable]
public class VPCameraRotation : MonoBehaviour
{
	
	public VPCameraRotation()
	{
	}
	
	public virtual void Update(){
		transform.RotateAround(Vector3.zero, Vector3.up, 25 * Time.deltaTime);
	}
	
	public virtual void Main(){
	}
}
