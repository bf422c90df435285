/*
 * Hides the system cursor and draws a texture at the mouse position in its place, or locks the
 * cursor when myMouseLock is 1.
 */
using UnityEngine;

[System.Serializable]
public class CustomMouse : MonoBehaviour
{
	public Texture cursorImage;
	public int myMouseLock = 0;
	
	void Start ()
	{
		Screen.showCursor = false;
	}
	
	void OnGUI ()
	{
		if (myMouseLock == 0)
		{
			GUI.depth = -20;
			Vector3 mousepos = Input.mousePosition;
			// GUI y runs down from the top while mouse y runs up from the bottom, hence the flip;
			// -9 and -13 shift the image against the pointer.
			Rect pos = new Rect (mousepos.x - 9, Screen.height - mousepos.y - 13, cursorImage.width, cursorImage.height);
			GUI.Label (pos, cursorImage);
		}
		
		if (myMouseLock == 1)
		{
			Screen.lockCursor = true;
		}
	}
}
