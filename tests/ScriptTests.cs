using UnityEngine;
using Xunit;

// Each test adds a script to a GameObject and plays it through the stand-in's frame loop, as the engine would.
// One class, so that the tests, which share the engine's static scene, run one at a time.
public class ScriptTests
{
	public ScriptTests() => Engine.Reset();

	static T Add<T>(Vector3 position = default) where T : Component, new()
	{
		var owner = new GameObject();
		owner.transform.position = position;
		return owner.AddComponent<T>();
	}

	static GameObject Thing(string tag, Vector3 position)
	{
		var thing = new GameObject { tag = tag };
		thing.AddComponent<Collider>();
		thing.transform.position = position;
		return thing;
	}

	static void Play(int frames, float deltaTime = 0.1f)
	{
		for (int i = 0; i < frames; i++) Engine.Frame(deltaTime);
	}

	static void Axes(float horizontal, float vertical) => (Input.axes["Horizontal"], Input.axes["Vertical"]) = (horizontal, vertical);

	static void Near(float expected, float actual, float tolerance = 1e-3f) => Assert.InRange(actual, expected - tolerance, expected + tolerance);

	static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 1e-3f, $"expected {expected}, got {actual}");

	[Fact]
	public void RotateAboutY_spins_about_its_own_y()
	{
		var spin = Add<RotateAboutY>();
		spin.myTurnSpeed = 90;
		// Pitched down, so its own y is the world's z and its forward points down.
		spin.transform.rotation = Quaternion.Euler(90, 0, 0);
		Play(10);
		Near(new Vector3(1, 0, 0), spin.transform.TransformDirection(Vector3.forward));
	}

	[Fact]
	public void RocketFlight_yaws_rolls_and_climbs_from_the_second_frame()
	{
		RocketFlight.speed = 0;
		var rocket = Add<RocketFlight>();
		(rocket.acceleration, rocket.rightleftsoft, rocket.rightleftsoftabs, rocket.diveblocker) = (40, 0.5f, 0.25f, 0.25f);
		Axes(0, 1);
		Play(1);
		Near(Vector3.zero, rocket.transform.position);
		// A frame turns 5° about world y and 80 * 0.5 * 0.1 = 4° about its own z, then climbs 40 / 20 * 0.1 up its own y.
		Play(1);
		var climbed = Quaternion.Euler(0, 10, 8) * Vector3.up * 0.2f;
		Near(climbed, rocket.transform.position);
		Play(1);
		Near(10, RocketFlight.rotationy);
		Near(8, RocketFlight.rotationz);
		Near(climbed.x, rocket.positionx);
		Near(climbed.y, RocketFlight.positiony);
	}

	[Fact]
	public void BasicMovement_turns_advances_and_climbs()
	{
		var mover = Add<BasicMovement>();
		Axes(0.9f, 0.5f);
		Play(1);
		// 100 * 0.9 * 0.1 = 9° of turn, then (0, 0.5, 1) * 25 * 0.1 along its own axes.
		Near(new Vector3(0.3911f, 1.25f, 2.4692f), mover.transform.position);
	}

	[Fact]
	public void PlayerMovement_walks_animates_and_falls_to_the_ground()
	{
		var player = Add<PlayerMovement>(new Vector3(0, 60, 0));
		var anim = player.myPlayerAnim = player.gameObject.AddComponent<Animation>();
		(player.myWalking, player.myStanding, player.myWalkSpeedAnim, player.myStandSpeedAnim) = ("walk", "stand", 2, 0.5f);
		Axes(0, 1);
		Play(1);
		// Down 20 * 25 * 0.1 = 50 and forward 25 * 0.1 a frame, never below the ground.
		Near(new Vector3(0, 10, 2.5f), player.transform.position);
		Assert.Equal("walk", anim.playing);
		Assert.Equal(2, anim["walk"].speed);
		Play(1);
		Near(new Vector3(0, 0, 5), player.transform.position);
		Axes(0, 0);
		Play(1);
		Assert.Equal("stand", anim.playing);
		Assert.Equal(0.5f, anim["stand"].speed);
		Near(new Vector3(0, 0, 5), player.transform.position);
	}

	[Fact]
	public void Footsteps_play_while_walking_pause_and_resume()
	{
		var steps = Add<Footsteps>();
		var audio = steps.myAudioSource = steps.gameObject.AddComponent<AudioSource>();
		Axes(0, 1);
		Play(1);
		Assert.True(audio.isPlaying);
		Axes(0, 0);
		Play(2);
		Assert.True(audio.paused);
		Axes(0, -1);
		Play(1);
		Assert.True(audio.isPlaying);
	}

	[Fact]
	public void BerryCollector_collects_only_berries_with_or_without_a_source()
	{
		var collector = Add<BerryCollector>();
		collector.gameObject.AddComponent<CharacterController>();
		var audio = collector.myAudioSource = collector.gameObject.AddComponent<AudioSource>();
		collector.myBerryClip = new AudioClip();
		var berry = Thing("Berry", new Vector3(0, 0, 0.5f));
		var stone = Thing("Untagged", new Vector3(0, 0, -0.5f));
		Add<BerryCollector>(new Vector3(10, 0, 0)).gameObject.AddComponent<Collider>();
		var unheard = Thing("Berry", new Vector3(10.5f, 0, 0));
		Play(2);
		Assert.False(berry);
		Assert.False(unheard);
		Assert.True(stone);
		Assert.Equal(new[] { collector.myBerryClip }, audio.playedOneShot);
	}

	[Fact]
	public void AnimatedTextureUV_steps_frames_across_rows_and_wraps()
	{
		var sheet = Add<AnimatedTextureUV>();
		var material = sheet.gameObject.AddComponent<Renderer>().material;
		(sheet.uvAnimationTileX, sheet.uvAnimationTileY) = (4, 2);
		// Time 1.25 at 5 fps is frame 6: the third column of the bottom row.
		Play(5, 0.25f);
		Assert.Equal(new Vector2(0.25f, 0.5f), material.GetTextureScale("_MainTex"));
		Assert.Equal(new Vector2(0.5f, 0), material.GetTextureOffset("_MainTex"));
		// Time 2 is frame 10, which wraps to frame 2 of 8, in the top row.
		Play(3, 0.25f);
		Assert.Equal(new Vector2(0.5f, 0.5f), material.GetTextureOffset("_MainTex"));
	}

	[Fact]
	public void AnimationSpeed_sets_the_default_clip_speed()
	{
		var speed = Add<AnimationSpeed>();
		speed.gameObject.AddComponent<Animation>().clip = new AnimationClip { name = "hop" };
		speed.myNewAnimSpeed = 3;
		Play(1);
		Assert.Equal(3, speed.animation["hop"].speed);
	}

	[Fact]
	public void CarMovement_speed_rules_wheels_sound_and_body()
	{
		var car = Add<CarMovement>();
		var body = car.gameObject.AddComponent<Rigidbody>();
		WheelCollider Wheel() => car.gameObject.AddComponent<WheelCollider>();
		(car.wheelFL, car.wheelFR, car.wheelBL, car.wheelBR) = (Wheel(), Wheel(), Wheel(), Wheel());
		(car.myAudioSource, car.myEngineNoise) = (car.gameObject.AddComponent<AudioSource>(), new AudioClip());
		Axes(1, 1);
		Play(1);
		Assert.Equal(-1, body.centerOfMass.y);
		Assert.Equal(-150, Physics.gravity.y);
		// From zero the throttle keeps zero and the steering adds 1; the engine is silent at zero.
		Assert.Equal(1, car.speed);
		Assert.Equal(25, car.wheelFR.steerAngle);
		Assert.Equal(1, car.wheelBL.motorTorque);
		Assert.Equal(0, car.wheelBR.brakeTorque);
		Assert.False(car.myAudioSource.isPlaying);
		Near(new Vector3(0, -2, 0), body.velocity);
		Near(2f / 550, body.drag, 1e-6f);
		Axes(0, 1);
		Play(1);
		Near(1.1f, car.speed);
		Assert.Equal(0, car.wheelFL.steerAngle);
		Assert.True(car.myAudioSource.isPlaying);
		Near(0.1f, car.myAudioSource.pitch);
		Assert.Same(car.myEngineNoise, car.myAudioSource.clip);
		// Reverse grows the speed twice as fast, and the torque takes the axis' sign.
		Axes(0, -1);
		Play(1);
		Near(1.32f, car.speed);
		Near(-1.32f, car.wheelFL.motorTorque);
		// The engine clip plays on from where it was, not from its start each frame.
		Near(0.1f, car.myAudioSource.time);
		// Release takes 20 * 0.1 of the speed, clamped at 0; the next frame stops the engine.
		Axes(0, 0);
		Play(1);
		Assert.Equal(0, car.speed);
		Play(1);
		Assert.False(car.myAudioSource.isPlaying);
		car.speed = 100;
		Axes(0, 1);
		Play(1);
		Assert.Equal(car.maxSpeed, car.speed);
	}

	[Fact]
	public void VehicleSteering_thrusts_caps_the_yaw_and_clears_it_in_the_dead_zone()
	{
		var craft = Add<VehicleSteering>();
		var body = craft.gameObject.AddComponent<Rigidbody>();
		body.angularVelocity = new Vector3(0, 10, 0);
		Axes(1, 0.5f);
		Play(1);
		// Forward 10 and lift 10 * 0.5 for 0.1 s; the yaw rate is capped at 6.
		Near(new Vector3(0, 0.5f, 1), body.velocity);
		Assert.Equal(6, body.angularVelocity.y);
		body.angularVelocity = new Vector3(0, -10, 0);
		Axes(-1, 0);
		Play(1);
		Assert.Equal(-6, body.angularVelocity.y);
		// Within ±0.1 the spin is cleared, and the roll eases 0.1 of the way to level.
		craft.transform.rotation = Quaternion.Euler(0, 0, 30);
		body.angularVelocity = new Vector3(0, 3, 0);
		Axes(0.05f, 0);
		Play(1);
		Assert.Equal(0, body.angularVelocity.y);
		Near(27, craft.transform.eulerAngles.z, 0.1f);
		// A roll just under 360° levels the short way.
		craft.transform.rotation = Quaternion.Euler(0, 0, -30);
		Play(1);
		Near(333, craft.transform.eulerAngles.z, 0.1f);
	}

	[Fact]
	public void SmoothFollow_trails_the_target_and_stays_without_one()
	{
		var follow = Add<SmoothFollow>();
		follow.target = new GameObject().transform;
		follow.target.rotation = Quaternion.Euler(0, 270, 0);
		var idle = Add<SmoothFollow>(new Vector3(3, 3, 3));
		Play(1);
		// The yaw eases 3 * 0.1 of the short way to 270 (to 333°) and the height 2 * 0.1 of the way to 5; 10 behind along that yaw.
		Near(new Vector3(4.5399f, 1, -8.9101f), follow.transform.position);
		Near(333, follow.transform.eulerAngles.y);
		Near(new Vector3(3, 3, 3), idle.transform.position);
	}

	[Fact]
	public void SmoothFollowEdit_cuts_damping_while_turning_and_raises_it_on_forward_input()
	{
		var follow = Add<SmoothFollowEdit>();
		follow.target = new GameObject().transform;
		follow.target.rotation = Quaternion.Euler(0, 90, 0);
		// Turning wins over forward input: 3 * 0.2 = 0.6, so the yaw eases 0.06 of the way to 90.
		Axes(1, 1);
		Play(1);
		Near(0.6f, follow.rotationDamping);
		Near(5.4f, follow.transform.eulerAngles.y);
		Axes(1, 0);
		Play(1);
		Near(0.6f, follow.rotationDamping);
		Axes(0, 1);
		Play(2);
		Near(6, follow.rotationDamping);
	}

	[Fact]
	public void SmoothLookAt_eases_toward_the_target_or_looks_straight_at_it()
	{
		var target = new GameObject().transform;
		target.position = new Vector3(10, 0, 0);
		var smooth = Add<SmoothLookAt>();
		var body = smooth.gameObject.AddComponent<Rigidbody>();
		var straight = Add<SmoothLookAt>();
		(smooth.target, straight.target, straight.smooth) = (target, target, false);
		Play(1);
		// 0.1 * 6 of the 90° turn.
		Near(54, smooth.transform.eulerAngles.y);
		Near(90, straight.transform.eulerAngles.y);
		Assert.True(body.freezeRotation);
	}

	[Fact]
	public void FaceCamera_turns_about_y_only_toward_the_camera_or_its_own_target()
	{
		new GameObject { tag = "MainCamera" }.transform.position = new Vector3(10, 5, 0);
		var face = Add<FaceCamera>();
		var own = Add<FaceCamera>();
		(own.myMainCamera, own.myObjLook) = (0, new GameObject());
		own.myObjLook.transform.position = new Vector3(0, 5, -10);
		Play(1);
		Near(new Vector3(1, 0, 0), face.transform.TransformDirection(Vector3.forward));
		Near(new Vector3(0, 0, -1), own.transform.TransformDirection(Vector3.forward));
	}

	[Fact]
	public void CustomMouse_hides_the_cursor_and_draws_it_at_the_mouse_or_locks_it()
	{
		var mouse = Add<CustomMouse>();
		mouse.cursorImage = new Texture2D(32, 16);
		Input.mousePosition = new Vector3(100, 200, 0);
		Screen.showCursor = true;
		Play(1);
		Assert.False(Screen.showCursor);
		Assert.Equal((new Rect(91, Screen.height - 213, 32, 16), mouse.cursorImage), Assert.Single(GUI.drawn));
		mouse.myMouseLock = 1;
		Play(1);
		Assert.Empty(GUI.drawn);
		Assert.True(Screen.lockCursor);
	}

	[Fact]
	public void UfoIntroController_plays_the_intro_and_switches_into_the_ufo_and_back()
	{
		var intro = Intro.Build();
		var rabbit = intro.myRabbit.transform;
		Input.axes["Vertical"] = 1;
		while (Time.time < 13.5f) Engine.Frame(Intro.FrameLength);
		Assert.False(intro.myGUITitle.enabled || intro.myIntroCamRotate.enabled || intro.myIntroCamLookat.enabled);
		Assert.True(intro.myCamFollow.enabled && intro.myGUIText.enabled);
		Assert.Equal(intro.myScript[1], intro.myGUIText.text);
		Intro.Click(intro.myUFOButton);
		var ufo = GameObject.FindWithTag("UFO");
		Assert.NotSame(intro.myUFO, ufo);
		Assert.Same(ufo.transform, rabbit.parent);
		Assert.False(intro.myPlayerMovement.enabled || intro.myFootsteps.enabled || intro.myRabbitController.enabled || intro.myRabbitMesh.enabled);
		Assert.True(intro.myFootstepsAudio.paused);
		// Spawned at the rabbit, which now goes where the UFO goes.
		ufo.transform.position += new Vector3(0, 10, 0);
		Near(ufo.transform.position, rabbit.position);
		Intro.Click(intro.myRabbitButton);
		Assert.Null(rabbit.parent);
		Assert.True(intro.myPlayerMovement.enabled && intro.myFootsteps.enabled && intro.myRabbitController.enabled && intro.myRabbitMesh.enabled);
		Assert.False(ufo);
		Assert.Null(GameObject.FindWithTag("UFO"));
	}
}
