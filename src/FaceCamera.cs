/*
 * Turns this object toward a target each frame, keeping only its turn about the vertical axis.
 */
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
			// When the flag is 1, the assigned target is replaced every frame by the object tagged
			// MainCamera.
			myObjLook = GameObject.FindWithTag("MainCamera");
		}
		
		transform.LookAt (myObjLook.transform);
		
		Quaternion tempX = transform.rotation;
		// With x and z cleared, the quaternion keeps only w and y, a pure yaw.
		tempX.x = 0;
		
		transform.rotation = tempX;
		
		Quaternion tempZ = transform.rotation;
		tempZ.z = 0;
		
		transform.rotation = tempZ;
	}
}
