/*
 * Spins the object about its local y axis at myTurnSpeed degrees per second, independent of frame
 * rate.
 */
using UnityEngine;

[System.Serializable]
public class RotateAboutY : MonoBehaviour
{
	public float myTurnSpeed = 100;
	
	void Update ()
	{
	transform.Rotate(0, myTurnSpeed * Time.deltaTime, 0);
	}
}
