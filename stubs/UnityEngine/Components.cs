// A plain stand-in for the Unity engine: bodies, colliders, audio, animation and renderers.
// No collision solver, sound output or drawing: each keeps the state that the host can read back.
using System.Collections.Generic;
using N = System.Numerics;

namespace UnityEngine
{
	public enum ForceMode { Force }

	// Kept as set: the stand-in simulates no gravity.
	public static class Physics { public static Vector3 gravity = new(0, -9.81f, 0); }

	// Unit mass; no gravity, drag or collisions.
	public class Rigidbody : Component
	{
		public Vector3 centerOfMass, velocity, angularVelocity;
		public float drag;
		public bool freezeRotation;

		public void AddForce(float x, float y, float z) => velocity += new Vector3(x, y, z) * Time.deltaTime;
		public void AddRelativeForce(Vector3 force, ForceMode mode) => velocity += transform.TransformDirection(force) * Time.deltaTime;
		// Angular velocity is in radians per second.
		public void AddRelativeTorque(Vector3 torque, ForceMode mode) => angularVelocity += transform.TransformDirection(torque) * Time.deltaTime;

		internal void Step(float deltaTime)
		{
			transform.position += velocity * deltaTime;
			float angle = angularVelocity.magnitude * deltaTime;
			if (!freezeRotation && angle > 0)
				transform.rotation = new(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(angularVelocity.n), angle) * transform.rotation.n);
		}
	}

	public class Collider : Component { public bool enabled = true; }

	public class CharacterController : Collider
	{
		// Never below the ground at y = 0, in place of the scene's terrain.
		public void Move(Vector3 motion)
		{
			var p = transform.position + motion;
			if (p.y < 0) p.y = 0;
			transform.position = p;
		}
	}

	public class WheelCollider : Collider { public float steerAngle, motorTorque, brakeTorque; }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float pitch = 1;
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public bool paused { get; private set; }
		// The playback position in seconds: Play starts it from 0 unless paused, and the frame loop moves it on.
		public float time { get; internal set; }
		// The clips played once over the source, for the host to read.
		public readonly List<AudioClip> playedOneShot = new();

		public void Play() => (isPlaying, paused, time) = (true, false, paused ? time : 0);
		public void Pause() { if (isPlaying) (isPlaying, paused) = (false, true); }
		public void Stop() => (isPlaying, paused) = (false, false);
		public void PlayOneShot(AudioClip clip) => playedOneShot.Add(clip);
	}

	public class AnimationClip : Object { }

	public class AnimationState { public float speed = 1; }

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		// The clip that plays, for the host to read.
		public string playing { get; private set; }
		readonly Dictionary<string, AnimationState> states = new();

		public AnimationState this[string name] => states.TryGetValue(name, out var state) ? state : states[name] = new AnimationState();
		public void Play(string animation) => playing = animation;
	}

	public class Material
	{
		readonly Dictionary<string, Vector2> offsets = new(), scales = new();
		public void SetTextureOffset(string name, Vector2 offset) => offsets[name] = offset;
		public void SetTextureScale(string name, Vector2 scale) => scales[name] = scale;
		public Vector2 GetTextureOffset(string name) => offsets[name];
		public Vector2 GetTextureScale(string name) => scales[name];
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new();
	}

	public class SkinnedMeshRenderer : Renderer { }
}
