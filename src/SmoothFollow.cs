using UnityEngine;

// The isometric smooth follow script.
//
// This is a very primitive script to keep the camera at a constant height above the target
// while constantly facing it. Mostly useful for isometric games.

[AddComponentMenu("Camera-Control/Smooth Follow")]
[System.Serializable]
public class SmoothFollow : MonoBehaviour {
  public Transform target;
  public float distance = 10.0f;
  public float height = 5.0f;
  public float heightDamping = 2.0f;
  public float rotationDamping = 3.0f;
  
  /// <summary>
  /// LateUpdate runs after the target has moved this frame, so the camera does not lag a frame
  /// behind.
  /// </summary>
  void LateUpdate () {
    // With no target assigned the camera is left where it is.
    if (!target) return;

    // Calculate the current rotation angles
    float wantedRotationAngle = target.eulerAngles.y;
    // Lerp factors are damping * deltaTime, e.g. 2 * 0.02 closes 4% of the height gap per frame.
    float wantedHeight = target.position.y + height;
    
    float currentRotationAngle = transform.eulerAngles.y;
    float currentHeight = transform.position.y;
    
    // Damp the rotation around the y-axis
    currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

    // Damp the height
    currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

    // Convert the angle into a rotation
    Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
    
    // Set the position of the camera on the x-z plane to:
    // distance meters behind the target
    transform.position = target.position;
    // Puts the camera distance behind along the damped yaw, e.g. yaw 90 and distance 10 gives 10
    // units along -x from the target.
    transform.position -= currentRotation * Vector3.forward * distance;

    // Set the height of the camera
    transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
    
    // Always look at the target
    transform.LookAt (target);
  }
}
