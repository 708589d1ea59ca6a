/*
 * Drives the object's Rigidbody from keys, touch and device tilt in FixedUpdate. Forces push along
 * its forward axis and torques turn it about its up axis.
 */
using UnityEngine;

[System.Serializable]
public class ToonWaterDuck : MonoBehaviour
{
	
	public ToonWaterDuck()
	{
	}
	
	public virtual void FixedUpdate(){
		
		// In FixedUpdate, Time.deltaTime is the fixed step, so at a 0.02 step the push is 1000 ×
		// 0.02 = 20.
		if(Input.touchCount == 1)
			GetComponent<Rigidbody>().AddForce(this.transform.forward * Time.deltaTime * 1000);
		
		// Negating the tilt makes a positive acceleration.y turn the object the same way as the
		// left key.
		GetComponent<Rigidbody>().AddTorque(this.transform.up * Time.deltaTime * Input.acceleration.y * -1000);
		
		if(Input.GetKey("up") || Input.GetKey("w"))
			GetComponent<Rigidbody>().AddForce(this.transform.forward * Time.deltaTime * 1000);
		
		// Holding both up and down applies equal and opposite forces that cancel.
		if(Input.GetKey("down") || Input.GetKey("s"))
			GetComponent<Rigidbody>().AddForce(this.transform.forward * Time.deltaTime * -1000);
		
		if(Input.GetKey("right") || Input.GetKey("d"))
			GetComponent<Rigidbody>().AddTorque(this.transform.up * Time.deltaTime * 550);
		
		if(Input.GetKey("left") || Input.GetKey("a"))
			GetComponent<Rigidbody>().AddTorque(this.transform.up * Time.deltaTime * -550);
	}
	
	public virtual void Main(){
	}
}
