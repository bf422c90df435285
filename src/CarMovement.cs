/*
 * Drives a car with four WheelColliders. Each frame it updates the engine sound from speed,
 * changes speed from vertical input, clamps it, then applies steering, motor torque, extra
 * downward force and speed-dependent drag.
 */
using UnityEngine;

[System.Serializable]
public class CarMovement : MonoBehaviour
{
	public float speed;
	public float acceleration = 2f;
	public float maxSpeed = 70f;
	
	public float turnSpeed = 50f;
	
	public float gravity = 20f;
	
	public float maxTurnSpeed = 175f;
	public float myCentreGravity = 150;
	
	public WheelCollider wheelFL;
	public WheelCollider wheelFR;
	public WheelCollider wheelBL;
	public WheelCollider wheelBR;
	
	public AudioSource myAudioSource;
	public AudioClip myEngineNoise;
	
	void Start ()
	{
		Vector3 centre = rigidbody.centerOfMass;
		// Lowering the centre of mass by one unit makes the body harder to tip over.
		centre.y = centre.y - 1;
		rigidbody.centerOfMass = centre;
		// This sets gravity for the whole physics scene, not only this car.
		Physics.gravity = new Vector3 (0, -myCentreGravity, 0);
	}
	
	void Update ()
	{
		if (speed > 0)
		{
			// Pitch follows speed, so at maxSpeed 70 the engine plays at pitch 7.
			myAudioSource.pitch = speed / 10;
			myAudioSource.clip = myEngineNoise;
			if (myAudioSource.isPlaying == false)
			{
				myAudioSource.Play();
			}
		}

		else
		{
			myAudioSource.Stop();
		}

	
		if (Input.GetAxis("Vertical") != 0)
		{	
			if (Input.GetAxis("Vertical") > 0)
			{
			// Speed grows in proportion to itself: at speed 10 and a 0.02 s frame, forward input
			// adds 0.2, reverse input adds 0.4, and no input removes 4.
			speed += speed * Time.deltaTime;
			}
			
			else
			{
			speed += speed * Time.deltaTime * 2;
			}
		}
		
		else
		{
		speed -= speed * Time.deltaTime * 20;
		}
		
		if (speed < 0)
		{
			speed = 0;
		}
		
		if (speed > maxSpeed)
		{
			speed = maxSpeed;
		}
		
		if (Input.GetAxis("Horizontal") != 0)
		{
			// Steering adds a flat 1 to speed each frame, after the clamps have run.
			speed += 1;
		}
		
		wheelFL.steerAngle = 25 * Input.GetAxis("Horizontal");
		wheelFR.steerAngle = 25 * Input.GetAxis("Horizontal");
		
		// The sign of the vertical axis sets the torque direction, so reverse input drives the
		// wheels backwards even though speed itself rose.
		wheelFL.motorTorque = speed * Input.GetAxis("Vertical");
		wheelFR.motorTorque = speed * Input.GetAxis("Vertical");
		wheelBL.motorTorque = speed * Input.GetAxis("Vertical");
		wheelBR.motorTorque = speed * Input.GetAxis("Vertical");
		
		wheelFL.brakeTorque = 0f;
		wheelFR.brakeTorque = 0f;
		wheelBL.brakeTorque = 0f;
		wheelBR.brakeTorque = 0f;
		
		rigidbody.AddForce(0, -1 * gravity, 0);
		// Drag rises with velocity; at 55 units per second it is 0.1.
		rigidbody.drag = rigidbody.velocity.magnitude / 550;
	}
}
