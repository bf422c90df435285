/*
 * Flies a rigidbody with physics forces: steady forward thrust, yaw torque from horizontal input,
 * and lift from vertical input. It then limits yaw rate and eases roll back toward level.
 */
using UnityEngine;

[System.Serializable]
public class VehicleSteering : MonoBehaviour
{
		public int mySpeed = 10;
		public int myTurnSpeed = 2;
		
		public float myMaxTurnSpeed = 6.0f;
		
		public Vector3 myEuler;
		
		public Quaternion rotConvert;
	
		void Start ()
		{

		}
	 
		void FixedUpdate() {
		gameObject.rigidbody.AddRelativeForce (Vector3.forward * mySpeed , ForceMode.Force);
		gameObject.rigidbody.AddRelativeTorque( Vector3.up * myTurnSpeed * Input.GetAxis("Horizontal"), ForceMode.Force );
		gameObject.rigidbody.AddRelativeForce (Vector3.up * mySpeed * Input.GetAxis("Vertical") , ForceMode.Force);
		
		// Within the ±0.1 dead zone, yaw spin is removed outright, so the vehicle stops turning as
		// soon as the input is released.
		if ((Input.GetAxis("Horizontal") <= 0.1f) && (Input.GetAxis("Horizontal") >= -0.1f))
		{
		Vector3 angular = rigidbody.angularVelocity;
		angular.y = 0;
		rigidbody.angularVelocity = angular;
		} 
	 
		// Angular velocity is in radians per second, so the default limit of 6 is about 344
		// degrees per second either way.
		if (rigidbody.angularVelocity.y >= myMaxTurnSpeed)
		{
		Vector3 angular = rigidbody.angularVelocity;
		angular.y = myMaxTurnSpeed;
		rigidbody.angularVelocity = angular;
		}
		
		if (rigidbody.angularVelocity.y <= (myMaxTurnSpeed * -1))
		{
		Vector3 angular = rigidbody.angularVelocity;
		angular.y = (myMaxTurnSpeed * -1);
		rigidbody.angularVelocity = angular;
		}
		
		myEuler = gameObject.transform.eulerAngles; 
		// In FixedUpdate, deltaTime is the fixed step, so roll eases toward zero a small fraction
		// per step, the short way round.
		myEuler.z = Mathf.LerpAngle(myEuler.z, 0, Time.deltaTime ); 
		rotConvert = Quaternion.Euler(myEuler); 
		// Writing the rotation directly overrides the rotation physics produced this step, keeping
		// its pitch and yaw.
		transform.rotation = rotConvert; 
	}
}
