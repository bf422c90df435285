/*
 * Plays footstep audio while there is vertical input and pauses it when there is none.
 */
using UnityEngine;

[System.Serializable]
public class Footsteps : MonoBehaviour
{
	public AudioSource myAudioSource;
	
	void Update()
	{
	
		if (Input.GetAxis ("Vertical") == 0)
		{
			myAudioSource.Pause();
		}
		 
		else if ((Input.GetAxis ("Vertical") != 0)	&& (myAudioSource.isPlaying == false))
		{
			myAudioSource.Play();
		}
	
	}
}
