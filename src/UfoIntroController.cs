/*
 * Runs a timed intro and then lets the player swap between the rabbit and a UFO. Update moves
 * myCounter through stages 0 to 5: after the title it hands the camera to the follow script and
 * shows myScript entries 1 to 4 in turn. OnGUI shows the swap buttons once the counter reaches 1,
 * and myUFOSwitch records which of the two is active.
 */
using UnityEngine;

[System.Serializable]
public class UfoIntroController : MonoBehaviour
{
	public RotateAboutY myIntroCamRotate;
	public SmoothLookAt myIntroCamLookat;
	
	public SmoothFollowEdit myCamFollow;
	
	public float myTimer = 0;
	public int myCounter = 0;
	
	public GUITexture myGUITitle;
	
	public GUIText myGUIText;
	
	public string[] myScript;
	
	public Texture2D myUFOButton;
	public Texture2D myRabbitButton;
	
	public GameObject myUFO;
	
	public PlayerMovement myPlayerMovement;
	public Footsteps myFootsteps;
	
	public GameObject myRabbit;
	
	public int myUFOSwitch = 0;
	
	public CharacterController myRabbitController;
	public SkinnedMeshRenderer myRabbitMesh;
	
	public AudioSource myFootstepsAudio;
	
	void Update ()
	{
		// myTimer restarts at each stage, so every wait is measured from the previous stage, not
		// from the start.
		myTimer += Time.deltaTime;
		
		// Stage 0 lasts 6 s. Setting the timer to 0 here stops any later stage from firing in the
		// same frame.
		if (myTimer >= 6 && myCounter == 0)
		{
			myTimer = 0;
			myCounter = 1;
			myGUITitle.enabled = false;
			myIntroCamRotate.enabled = false;
			myIntroCamLookat.enabled = false;
			myCamFollow.enabled = true;
			myGUIText.enabled = true;
		}
		
		if (myTimer >= 7 && myCounter == 1)
		{
			myTimer = 0;
			myCounter = 2;
			// Entry 0 is never assigned here, and myScript needs at least five entries for stages
			// 1 to 4.
			myGUIText.text = myScript [1];
		}
		
		if (myTimer >= 6 && myCounter == 2)
		{
			myTimer = 0;
			myCounter = 3;
			myGUIText.text = myScript [2];
		}

		if (myTimer >= 8 && myCounter == 3)
		{
			myTimer = 0;
			myCounter = 4;
			myGUIText.text = myScript [3];
		}
		
		if (myTimer >= 8 && myCounter == 4)
		{
			myTimer = 0;
			myCounter = 5;
			myGUIText.text = myScript [4];
		}

	}
	
	void OnGUI ()
	{
		// GUIStyle.none draws the buttons with no background, so only the textures show.
		GUIStyle style = GUIStyle.none;
		GUI.depth = -1;
		
		if (myCounter >= 1)
		{	
		
			if (myUFOSwitch == 0)
			{
				if (GUI.Button(new Rect(5*Screen.width/6 - myUFOButton.width/2, 2*Screen.height/3 ,myUFOButton.width,myUFOButton.height), myUFOButton, style))
				{
				myUFOSwitch = 1;
				// The UFO spawns at the rabbit's position and rotation.
				GameObject myNewUFO = (GameObject)Instantiate (myUFO, myRabbit.gameObject.transform.position, myRabbit.gameObject.transform.rotation);
				myPlayerMovement.enabled = false;
				myFootsteps.enabled = false;
				// Parenting the rabbit to the UFO makes it travel with the UFO while its movement,
				// footsteps, collider controller and mesh are off.
				myRabbit.gameObject.transform.parent = myNewUFO.gameObject.transform;
				myRabbitController.enabled = false;
				myRabbitMesh.enabled = false;
				myFootstepsAudio.Pause();
				}
			}
			
			// The rabbit button's x position is half the UFO button's width.
			if ((myUFOSwitch == 1) && GUI.Button(new Rect(myUFOButton.width/2,2*Screen.height/3 ,myRabbitButton.width,myRabbitButton.height), myRabbitButton, style))
			{
				myUFOSwitch = 0;
				// The rabbit is unparented before the UFO is destroyed, so it is not destroyed
				// with it.
				myRabbit.gameObject.transform.parent = null;
				myPlayerMovement.enabled = true;
				myFootsteps.enabled = true;
				myRabbitController.enabled = true;
				myRabbitMesh.enabled = true;
				// The spawned UFO is found by its "UFO" tag, so the prefab must carry that tag;
				// FindWithTag returns only one object.
				GameObject myDestroyUFO = GameObject.FindWithTag ("UFO");
				Destroy (myDestroyUFO);
			}

		}

	}
}
