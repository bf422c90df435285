// The start: does the host's part for the game's intro and plays it through the engine stand-in.
using System;
using UnityEngine;

public static class Intro
{
	/// <summary>
	/// Seconds per Engine.Frame call, so 13.5 s of intro takes 675 frames.
	/// </summary>
	public const float FrameLength = 0.02f;

	// The objects that UfoIntroController's fields name; blank textures stand for the art.
	public static UfoIntroController Build()
	{
		// The scene and inputs are static, so Reset clears what an earlier run left before these
		// objects join the scene.
		Engine.Reset();
		var rabbit = new GameObject { name = "rabbit" };
		var movement = rabbit.AddComponent<PlayerMovement>();
		movement.myPlayerAnim = rabbit.AddComponent<Animation>();
		(movement.myWalking, movement.myStanding) = ("walk", "stand");
		var footsteps = rabbit.AddComponent<Footsteps>();
		footsteps.myAudioSource = rabbit.AddComponent<AudioSource>();
		var collector = rabbit.AddComponent<BerryCollector>();
		(collector.myAudioSource, collector.myBerryClip) = (footsteps.myAudioSource, new AudioClip());

		var camera = new GameObject { name = "camera", tag = "MainCamera" };
		camera.transform.position = new Vector3(0, 5, -10);
		var lookAt = camera.AddComponent<SmoothLookAt>();
		var follow = camera.AddComponent<SmoothFollowEdit>();
		(lookAt.target, follow.target, follow.enabled) = (rabbit.transform, rabbit.transform, false);
		camera.AddComponent<CustomMouse>().cursorImage = new Texture2D(16, 16);

		var berry = new GameObject { name = "berry", tag = "Berry" };
		berry.AddComponent<Collider>();
		// With its collider, the contact check calls OnTriggerEnter once an object with an enabled
		// collider comes within one unit of it.
		berry.transform.position = new Vector3(0, 0, 20);

		var caption = new GameObject().AddComponent<GUIText>();
		caption.enabled = false;
		var intro = new GameObject().AddComponent<UfoIntroController>();
		intro.myIntroCamRotate = camera.AddComponent<RotateAboutY>();
		(intro.myIntroCamLookat, intro.myCamFollow) = (lookAt, follow);
		intro.myGUITitle = new GameObject().AddComponent<GUITexture>();
		intro.myGUIText = caption;
		intro.myScript = new[] { "A rabbit walks the fields.", "It finds a berry.", "Something hums above.",
			"A UFO lands beside it.", "Press the UFO to climb aboard." };
		caption.text = intro.myScript[0];
		(intro.myUFOButton, intro.myRabbitButton) = (new Texture2D(64, 64), new Texture2D(64, 64));
		// Kept out of the scene, it is a prefab: frames skip it and FindWithTag sees only its
		// copies.
		intro.myUFO = new GameObject(false) { name = "UFO", tag = "UFO" };
		(intro.myPlayerMovement, intro.myFootsteps, intro.myRabbit) = (movement, footsteps, rabbit);
		intro.myRabbitController = (CharacterController)rabbit.GetComponent(typeof(CharacterController));
		intro.myRabbitMesh = rabbit.AddComponent<SkinnedMeshRenderer>();
		intro.myFootstepsAudio = footsteps.myAudioSource;
		return intro;
	}

	// Clicks the middle of the button that the last GUI pass drew, and plays that frame.
	public static void Click(Texture button)
	{
		// If the button was not drawn in the last pass, Find's default entry has a zero Rect and
		// the click lands at the top-left corner.
		var rect = GUI.drawn.Find(d => d.image == button).rect;
		// GUI y runs from the top and the mouse's from the bottom: a 64×64 button at (10, 20) puts
		// the mouse at (42, 716).
		Input.mousePosition = new Vector3(rect.x + rect.width / 2, Screen.height - rect.y - rect.height / 2, 0);
		// The frame clears this after OnGUI, so it counts for one GUI pass only.
		Input.click = true;
		Engine.Frame(FrameLength);
	}

	// Clicks a switch button, plays on a little and prints what changed.
	static void Switch(UfoIntroController intro, string label, Texture button)
	{
		Console.WriteLine($"Clicking the {label} button:");
		Click(button);
		for (int i = 0; i < 10; i++) Engine.Frame(FrameLength);
		Console.WriteLine($"  rabbit {(intro.myRabbit.transform.parent ? "inside the UFO" : "on the ground")} at {intro.myRabbit.transform.position}; " +
			$"movement {intro.myPlayerMovement.enabled}, footsteps {intro.myFootsteps.enabled} (audio playing {intro.myFootstepsAudio.isPlaying}), " +
			$"controller {intro.myRabbitController.enabled}, mesh {intro.myRabbitMesh.enabled}; UFO in the scene {(bool)GameObject.FindWithTag("UFO")}");
	}

	public static void Main()
	{
		var intro = Build();
		var berry = GameObject.FindWithTag("Berry");
		// Set after Build, whose Reset clears the axes.
		Input.axes["Vertical"] = 1;
		string shown = null;
		while (intro.myCounter < 5 || intro.myTimer < 1)
		{
			Engine.Frame(FrameLength);
			// != compares references, as Object defines no ==, while !berry turns true once
			// Destroy takes effect; nulling berry prints the pickup once.
			if (berry != null && !berry)
			{
				Console.WriteLine($"{Time.time,5:F2} s: the berry is collected");
				berry = null;
			}
			if (intro.myGUIText.enabled && intro.myGUIText.text != shown)
			{
				shown = intro.myGUIText.text;
				Console.WriteLine($"{Time.time,5:F2} s: \"{shown}\"  rabbit at {intro.myRabbit.transform.position}, camera at {intro.myCamFollow.transform.position}");
			}
		}
		Switch(intro, "UFO", intro.myUFOButton);
		Switch(intro, "rabbit", intro.myRabbitButton);
	}
}
