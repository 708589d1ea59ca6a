/*
 * Destroys its own GameObject a set number of seconds after Start runs.
 */
using UnityEngine;

[System.Serializable]
public class Red_destroyThisTimed : MonoBehaviour
{
	public float destroyTime;
	
	public Red_destroyThisTimed()
	{
		// Default of 5 seconds, which a value saved in the Inspector replaces.
		destroyTime = 5;
	}
	
	public virtual void Start(){
		
		Destroy (this.gameObject, destroyTime);
	}
	
	public virtual void Update(){
		
	}
	
	public virtual void Main(){
	}
}
