using UnityEngine;

/// <summary>
/// Needs a GUIText on the same object, or Start throws.
/// </summary>
public class guiTextSet: MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		//access and edit the GUIText (text)
		GetComponent<GUIText>().text = "\nArrow Keys: Move\nLeft Shift: Sneak\nZ: Use Switch\nX: Attract Attention";
	}
	
	
}
