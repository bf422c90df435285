using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Look At")]
[System.Serializable]
public class SmoothLookAt : MonoBehaviour
{
	public Transform target;
	public float damping = 6.0f;
	public bool smooth = true;
	
	void LateUpdate () {
	if(target)
	{
		if (smooth)
		{
		// Look at and dampen the rotation
		Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
		// Slerp clamps its factor to 1, so a long frame snaps straight to the target.
		transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
		}
		
		else
		{
		// Just lookat
		transform.LookAt(target);
		}
	}
	}
		
		void Start () {
		// Make the rigid body not change rotation
		if (rigidbody)
		rigidbody.freezeRotation = true;
	}
}
