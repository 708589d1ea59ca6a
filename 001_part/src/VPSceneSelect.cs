/*
 * Draws a row of eleven numbered buttons near the bottom of the screen and loads the matching
 * scene when one is clicked. The selection starts at -1, so no scene loads until a button is
 * pressed.
 */
using UnityEngine;

[System.Serializable]
public class VPSceneSelect : MonoBehaviour
{
	
	public int VPselGridInt;
	public string[] VPselStrings;
	
	public VPSceneSelect()
	{
		VPselGridInt = -1;
		VPselStrings = new string[] {"1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11"};
	}
	
	public virtual void OnGUI(){
		
		// The grid is 300 wide and centred, so on a 1280-wide screen it starts at x 490; its top
		// sits at 90 percent of screen height. Eleven columns put all buttons in one row.
		VPselGridInt = GUI.SelectionGrid(new Rect(Screen.width/2 - 150, Screen.height*0.9f, 300, 50), VPselGridInt, VPselStrings, 11);

		// The selected index is zero-based, so button "1" (index 0) loads "Scene1" and button "11"
		// loads "Scene11".
		if(VPselGridInt == 0){
			Application.LoadLevel("Scene1");
		}
		if(VPselGridInt == 1){
			Application.LoadLevel("Scene2");
		}
		if(VPselGridInt == 2){
			Application.LoadLevel("Scene3");
		}
		if(VPselGridInt == 3){
			Application.LoadLevel("Scene4");
		}
		if(VPselGridInt == 4){
			Application.LoadLevel("Scene5");
		}
		if(VPselGridInt == 5){
			Application.LoadLevel("Scene6");
		}
		if(VPselGridInt == 6){
			Application.LoadLevel("Scene7");
		}
		if(VPselGridInt == 7){
			Application.LoadLevel("Scene8");
		}
		if(VPselGridInt == 8){
			Application.LoadLevel("Scene9");
		}
		if(VPselGridInt == 9){
			Application.LoadLevel("Scene10");
		}
		if(VPselGridInt == 10){
			Application.LoadLevel("Scene11");
		}
	}
	
	public virtual void Main(){
	}
}
