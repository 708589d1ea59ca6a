/*
 * Gives the object one random turn in Start, between minus and plus each axis maximum.
 */
using UnityEngine;

[System.Serializable]
public class Red_randomRotation : MonoBehaviour
{
	public float rotationMaxX;
	public float rotationMaxY;
	public float rotationMaxZ;

	public Red_randomRotation()
	{
		// Only Y has a default, so X and Z are 0 and Range(0, 0) adds no turn on those axes.
		rotationMaxY = 360;
	}

	public virtual void Start(){
		
		float rotX = Random.Range(-rotationMaxX, rotationMaxX);
		float rotY = Random.Range(-rotationMaxY, rotationMaxY);
		float rotZ = Random.Range(-rotationMaxZ, rotationMaxZ);
		
		this.transform.Rotate(rotX, rotY, rotZ);
	}
	
	public virtual void Main(){
	}
}
