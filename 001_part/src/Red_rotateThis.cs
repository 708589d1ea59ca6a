/*
 * Spins the object every frame at a rate in degrees per second for each axis. The local flag picks
 * the object's own axes or the world axes.
 */
using UnityEngine;

[System.Serializable]
public class Red_rotateThis : MonoBehaviour
{
	public float rotationSpeedX;
	public float rotationSpeedY;
	public float rotationSpeedZ;
	public bool local;
	private Vector3 rotationVector;
	
	public Red_rotateThis()
	{
		rotationSpeedX = 90;
		local = true;
		rotationVector = new Vector3(rotationSpeedX, rotationSpeedY, rotationSpeedZ);
	}
	
	/// <summary>
	/// Scaling by Time.deltaTime keeps the rate independent of frame rate: the default 90 on X at
	/// 60 fps turns about 1.5 degrees per frame.
	/// </summary>
	public virtual void Update(){
 		
		// The two checks are opposites, so exactly one Rotate call runs each frame.
		if(local)
			transform.Rotate(new Vector3(rotationSpeedX, rotationSpeedY, rotationSpeedZ) * Time.deltaTime);

		if(!local)
			transform.Rotate(new Vector3(rotationSpeedX, rotationSpeedY, rotationSpeedZ) * Time.deltaTime, Space.World);
	}
	
	public virtual void Main(){
	}
}
