// Stand-in for the store UI kit of labels and buttons that the menu's coin shop uses: only the
// members the scripts call. A label keeps its text; a button is a Behaviour that is switched on
// and off. Nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UIButton : MonoBehaviour
{
}
