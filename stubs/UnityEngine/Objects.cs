// A plain stand-in for the Unity engine: objects, components and transforms.
using System;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;
		internal virtual bool alive => !destroyed;
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && o.alive;

		// Takes effect at the end of the frame, with the object's children.
		public static void Destroy(Object obj) => Engine.doomed.Add(obj);

		// A live copy of the object, its tag and its components (fields copied), at the given pose.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// A component passed here throws InvalidCastException, where Unity copies its
			// GameObject and returns the component's copy.
			var source = (GameObject)original;
			// The copy keeps the source's name, where Unity adds "(Clone)" to it.
			var copy = new GameObject { name = source.name, tag = source.tag };
			// Fields are copied as they are, so references to the source's components stay on the
			// source and children are not copied; Unity points such references at the copy and
			// copies children.
			foreach (var c in source.components.Skip(1)) copy.components.Add(c.CopyTo(copy));
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new();
		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;
		public Rigidbody rigidbody => (Rigidbody)GetComponent(typeof(Rigidbody));

		// A prefab (inScene false) stays out of the scene: the frame loop and FindWithTag see only its copies.
		public GameObject(bool inScene = true)
		{
			AddComponent<Transform>();
			if (inScene) Engine.scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));

		Component AddComponent(Type type)
		{
			foreach (RequireComponentAttribute required in type.GetCustomAttributes(typeof(RequireComponentAttribute), true))
				if (GetComponent(required.type) == null) AddComponent(required.type);
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		/// <summary>
		/// A tag no live object holds gives null here; Unity throws for a tag that is not defined.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Engine.scene.FirstOrDefault(g => !g.destroyed && g.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal override bool alive => !destroyed && gameObject.alive;
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));
		public Animation animation => (Animation)GetComponent(typeof(Animation));
		public Component GetComponent(Type type) => gameObject.GetComponent(type);

		internal Component CopyTo(GameObject owner)
		{
			var c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	/// <summary>
	/// Setting enabled calls no OnEnable or OnDisable, unlike Unity.
	/// </summary>
	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour { internal bool started; }

	public enum Space { World, Self }

	// Keeps its pose relative to its parent, so a child moves and turns with it.
	public class Transform : Component
	{
		N.Vector3 localPosition;
		N.Quaternion localRotation = N.Quaternion.Identity;
		Transform parentTransform;

		N.Vector3 worldPosition => parentTransform == null ? localPosition : N.Vector3.Transform(localPosition, parentTransform.worldRotation) + parentTransform.worldPosition;
		N.Quaternion worldRotation => parentTransform == null ? localRotation : parentTransform.worldRotation * localRotation;

		public Vector3 position
		{
			get => new(worldPosition);
			set => localPosition = parentTransform == null ? value.n : N.Vector3.Transform(value.n - parentTransform.worldPosition, N.Quaternion.Conjugate(parentTransform.worldRotation));
		}

		public Quaternion rotation
		{
			get => new(worldRotation);
			set
			{
				var q = N.Quaternion.Normalize(value.n);
				localRotation = parentTransform == null ? q : N.Quaternion.Conjugate(parentTransform.worldRotation) * q;
			}
		}

		// Each angle in [0, 360), as turned about z, then x, then y.
		public Vector3 eulerAngles
		{
			get
			{
				var f = N.Vector3.Transform(N.Vector3.UnitZ, worldRotation);
				float x = MathF.Asin(Math.Clamp(-f.Y, -1, 1)), y = MathF.Atan2(f.X, f.Z);
				float z = MathF.Atan2(N.Vector3.Transform(N.Vector3.UnitX, worldRotation).Y, N.Vector3.Transform(N.Vector3.UnitY, worldRotation).Y);
				return new(Degrees(x), Degrees(y), Degrees(z));
			}
		}

		static float Degrees(float radians) => (radians / Quaternion.Rad % 360 + 360) % 360;

		// Keeps the world pose.
		public Transform parent
		{
			get => parentTransform;
			set
			{
				var (p, r) = (position, rotation);
				parentTransform = value;
				position = p;
				rotation = r;
			}
		}

		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo = Space.Self)
		{
			var turn = Quaternion.Euler(xAngle, yAngle, zAngle).n;
			rotation = new(relativeTo == Space.Self ? worldRotation * turn : turn * worldRotation);
		}

		public void Translate(float x, float y, float z) => position += TransformDirection(new(x, y, z));
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
	}

	public class AddComponentMenuAttribute : Attribute { public AddComponentMenuAttribute(string menuName) { } }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponentAttribute : Attribute
	{
		internal readonly Type type;
		public RequireComponentAttribute(Type requiredComponent) => type = requiredComponent;
	}
}
