using UnityEngine;

// The isometric smooth follow script.
//
// This is a very primitive script to keep the camera at a constant height above the target
// while constantly facing it. Mostly useful for isometric games.

[AddComponentMenu("Camera-Control/Smooth Follow")]
[System.Serializable]
public class SmoothFollowEdit : MonoBehaviour {
  public Transform target;
  public float distance = 10.0f;
  public float height = 5.0f;
  public float heightDamping = 2.0f;
  public float rotationDamping = 3.0f;
  public float rotationDampingStatic = 3.0f;
  public float DampingModifier = 10.0f;
  
  void LateUpdate () {
    if (!target) return;

    // Calculate the current rotation angles
    float wantedRotationAngle = target.eulerAngles.y;
    float wantedHeight = target.position.y + height;
    
    float currentRotationAngle = transform.eulerAngles.y;
    float currentHeight = transform.position.y;
    
	// rotationDamping is a field, so these changes last. Turning takes priority over moving
	// forward, e.g. 3 becomes 0.6 in one frame, and it stays under 0.7 while turning.
	if((Input.GetAxis("Horizontal") != 0) && ((rotationDamping >= 0.7f)))
	{
	rotationDamping *= 0.2f;
	}
	
	else if((Input.GetAxis("Vertical") != 0) && ((rotationDamping <= 0.7f)))
	{
    // Forward input then raises it again, e.g. 0.6 * 10 = 6. It only applies while rotationDamping
    // is at or below 0.7, so the rise happens once.
    rotationDamping *= DampingModifier;
	}
	
    // Damp the rotation around the y-axis
    currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

    // Damp the height
    currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

    // Convert the angle into a rotation
    Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
    
    // Set the position of the camera on the x-z plane to:
    // distance meters behind the target
    transform.position = target.position;
    transform.position -= currentRotation * Vector3.forward * distance;

    // Set the height of the camera
    transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
    
    // Always look at the target
    transform.LookAt (target);
  }
}
