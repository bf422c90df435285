/*
 * Moves a CharacterController with vertical input, turns it with horizontal input, and switches
 * between walking and standing animations to match.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent (typeof (CharacterController))] 
public class PlayerMovement : MonoBehaviour
{
	public float speed = 25.0f;
	
	private Vector3 moveDirection = Vector3.zero;
	
	public float gravity = 20.0f;
	
	public int rotateSpeed = 100; 
	
	private bool grounded = false;
	
	public float myStandSpeedAnim = 1.0f;
	public float myWalkSpeedAnim = 1.0f;
	
	public string myWalking;
	public string myStanding;
	
	public Animation myPlayerAnim;
	
	void Update () 
	{	
		CharacterController controller = (CharacterController) GetComponent(typeof(CharacterController));
		
		// Both speeds are applied every frame, so changes in the inspector take effect at once.
		myPlayerAnim[myWalking].speed = myWalkSpeedAnim;
		myPlayerAnim[myStanding].speed = myStandSpeedAnim;
		
		// Any nonzero forward or backward input counts as walking.
		if (Input.GetAxis("Vertical") != 0)
		{
			myPlayerAnim.Play(myWalking);
		}
		
		else
		{
			myPlayerAnim.Play(myStanding);
		}
		
		controller.transform.Rotate(0, rotateSpeed * (Time.deltaTime * Input.GetAxis ("Horizontal")), 0);
		
		// Speed also multiplies the downward part, so with the defaults the controller is pushed
		// down at 20 × 25 = 500 units per second.
		moveDirection = new Vector3(0, -1 * gravity, Input.GetAxis("Vertical"));
		moveDirection = transform.TransformDirection(moveDirection);
		moveDirection *= speed;
		
		controller.Move(moveDirection * Time.deltaTime);
	}
}
