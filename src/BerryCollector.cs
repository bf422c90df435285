/*
 * When this object's trigger touches an object tagged "Berry", destroys that object and plays a
 * sound if an AudioSource is assigned.
 */
using UnityEngine;

[System.Serializable]
public class BerryCollector : MonoBehaviour
{	
	public AudioSource myAudioSource;
	public AudioClip myBerryClip;
	
  void  OnTriggerEnter (Collider other){
   if (other.gameObject.tag == "Berry") {
     Destroy (other.gameObject);
     if(myAudioSource != null)
	   {
	     myAudioSource.PlayOneShot (myBerryClip);
	   }
    }
  }
}
