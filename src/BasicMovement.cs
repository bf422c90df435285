/*
 * Drives a CharacterController forward without stopping, turning it with horizontal input and
 * moving it up or down with vertical input.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent (typeof (CharacterController))] 
public class BasicMovement : MonoBehaviour
{
	public int speed = 25;
	
	private Vector3 moveDirection = Vector3.zero;
	
	public float gravity = 20.0f;
	
	public int rotateSpeed = 100; 
	
	private bool grounded = false;
	
	void Update () 
	{	
		CharacterController controller = (CharacterController) GetComponent(typeof(CharacterController));
		
		controller.transform.Rotate(0, rotateSpeed * (Time.deltaTime * Input.GetAxis ("Horizontal")), 0);
		
		// Local z is fixed at 1, so the object always advances; vertical input only adds climb or
		// descent before speed scales the vector.
		moveDirection = new Vector3(0, Input.GetAxis("Vertical"), 1);
		moveDirection = transform.TransformDirection(moveDirection);
		moveDirection *= speed;
		
		controller.Move(moveDirection * Time.deltaTime);
	}
}
