using UnityEngine;

[System.Serializable]
public class AnimatedTextureUV : MonoBehaviour
{
	public int uvAnimationTileX = 4; //Here you can place the number of columns of your sheet.
	public int uvAnimationTileY = 1; //Here you can place the number of rows of your sheet.
	public int framesPerSecond = 5; //Set the speed of the animation
	
	void Update() {
		// Frame index wraps over the whole sheet, e.g. a 4x1 sheet at 5 fps at time 1.0 gives 5 %
		// 4 = frame 1.
		int index = ((int)(Time.time * framesPerSecond)) % (uvAnimationTileX*uvAnimationTileY);
		// Size of every tile
			Vector2 size = new Vector2(1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
			
			// split into horizontal and vertical index
			int uIndex = index % uvAnimationTileX;
			// Frames fill a row left to right, then move down a row.
			int vIndex = index / uvAnimationTileX;
		 
		// build offset
			// v coordinate is the bottom of the image in opengl so we need to invert.
			Vector2 offset = new Vector2(uIndex * size.x, 1.0f - size.y - vIndex * size.y);
			
		renderer.material.SetTextureOffset ("_MainTex", offset);
		renderer.material.SetTextureScale  ("_MainTex", size);
	}
}
