using UnityEngine;

/// <summary>
/// Reads the lane keys. Lane 0 to 3 is the object StringButton1 to StringButton4.
/// </summary>
public class ControlInput : MonoBehaviour {

	protected GameObject[] StringButtons;

	void Start () {
		// The buttons must be active here; GameObject.Find does not return inactive objects.
		StringButtons = new GameObject[4];
		for(int i = 0; i < 4; i++)
		{
			StringButtons[i] = GameObject.Find("StringButton" + (i + 1));
		}
	}

	public GameObject GetStringButton(int stringIndex)
	{
		return StringButtons[stringIndex];
	}

	// True while the lane's key is held
	public bool IsButtonPressed(int stringIndex)
	{
		return Input.GetKey(GetStringButton(stringIndex).GetComponent<StringButton>().Key);
	}

	// True only on the frame the lane's key goes down
	public bool WasButtonJustPressed(int stringIndex)
	{
		return Input.GetKeyDown(GetStringButton(stringIndex).GetComponent<StringButton>().Key);
	}
}
