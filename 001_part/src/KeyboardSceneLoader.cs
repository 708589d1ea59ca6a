/*
 * Number keys 1 through 8 switch scenes by build index, checked each frame in Update. Each key
 * maps to the index one below its digit, so pressing 3 loads the scene at build index 2.
 */
using UnityEngine;

[System.Serializable]
public class KeyboardSceneLoader : MonoBehaviour
{
	
	public virtual void Start(){
	}
	
	public virtual void Update(){
		// Each key has its own check rather than an else chain, so every key pressed down this
		// frame issues its own load request.
		if(Input.GetKeyDown(KeyCode.Alpha1)){
			Application.LoadLevel(0);
		}
		if(Input.GetKeyDown(KeyCode.Alpha2)){
			Application.LoadLevel(1);
		}
		if(Input.GetKeyDown(KeyCode.Alpha3)){
			Application.LoadLevel(2);
		}
		if(Input.GetKeyDown(KeyCode.Alpha4)){
			Application.LoadLevel(3);
		}
		if(Input.GetKeyDown(KeyCode.Alpha5)){
			Application.LoadLevel(4);
		}
		if(Input.GetKeyDown(KeyCode.Alpha6)){
			Application.LoadLevel(5);
		}
		if(Input.GetKeyDown(KeyCode.Alpha7)){
			Application.LoadLevel(6);
		}
		if(Input.GetKeyDown(KeyCode.Alpha8)){
			Application.LoadLevel(7);
		}
	}
	
	public virtual void Main(){
	}
}
