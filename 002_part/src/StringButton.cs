using UnityEngine;

/// <summary>
/// One lane's button: its colour and the key that plays it.
/// </summary>
public class StringButton : MonoBehaviour {

	// Colour of the lane's notes, paddle, socket and light
	public Color Color;

	// Key that plays this lane
	public KeyCode Key;
}
