/*
 * Each frame, sets the playback speed of the default animation clip to myNewAnimSpeed.
 */
using UnityEngine;

[System.Serializable]
public class AnimationSpeed : MonoBehaviour
{
	public float myNewAnimSpeed = 1;
	
	void Start ()
	{
	
	}
	
	void Update ()
	{
		animation[animation.clip.name].speed = myNewAnimSpeed;
	}
}
