using UnityEngine;

[System.Serializable]
public class FaceCamera : MonoBehaviour
{
	public GameObject myObjLook;
	public int myMainCamera = 1;
	
	void Update ()
	{
		if (myMainCamera == 1)
		{
			// When set, this overrides any inspector target with a fresh lookup each frame.
			myObjLook = GameObject.FindWithTag("MainCamera");
		}
		
		transform.LookAt (myObjLook.transform);
		
		int x = 0;
		Quaternion tempX = transform.rotation;
		{
		// Zeroing the x and z quaternion parts keeps only the turn about the vertical axis, so it
		// does not tilt.
		tempX.x = x;
		}
		
		transform.rotation = tempX;
		
		int z = 0;
		Quaternion tempZ = transform.rotation;
		{
		tempZ.z = z;
		}
		
		transform.rotation = tempZ;
	}
}
