// Stand-in for the store UI kit of popups and animated buttons that the menu and the pause screen
// use: only the members the scripts call. Nothing is drawn.
using UnityEngine;

/// <summary>Opens the popup object it is given.</summary>
public class PopupOpener : MonoBehaviour
{
	public GameObject popup;

	public void OpenPopup()
	{
		popup.SetActive(true);
	}
}

/// <summary>A button that only reacts while interactable.</summary>
public class AnimatedButton : MonoBehaviour
{
	public bool interactable = true;
}
