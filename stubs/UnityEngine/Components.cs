// Stand-in for the Unity engine (UnityEngine and UnityEngine.UI): the components that the game's
// scripts switch on and off or read. None of them renders, plays or simulates anything.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour { }

	public class AudioListener : Behaviour
	{
		public static bool pause;
	}

	public class AudioSource : Behaviour { }

	public class Material : Object
	{
		public Material(string name)
		{
			this.name = name;
		}
	}

	public class MeshRenderer : Behaviour
	{
		public Material material;
	}

	/// <summary>Taken as an axis-aligned box of its size around its transform's position.</summary>
	public class Collider : Behaviour
	{
		public Vector3 size = Vector3.one;
	}

	public class BoxCollider : Collider { }

	public class CapsuleCollider : Collider { }

	public class Collision
	{
		public Collision(GameObject other)
		{
			gameObject = other;
		}

		public GameObject gameObject { get; }
	}

	/// <summary>Mass 1; velocity is kept but nothing moves the body by it.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public bool freezeRotation;

		public Quaternion rotation
		{
			get => transform.rotation;
			set => transform.rotation = value;
		}

		public void AddRelativeForce(Vector3 force)
		{
			velocity = velocity + rotation * force * Time.deltaTime;
		}
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		public readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name))
					states[name] = new AnimationState();
				return states[name];
			}
		}
	}

	public class Animator : Behaviour
	{
		public readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

		public Quaternion rootRotation => transform.rotation;

		public void SetFloat(string name, float value)
		{
			parameters[name] = value;
		}
	}

	/// <summary>A button drawn at pixelInset, the screen rectangle that the host gives it.</summary>
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;

		public bool HitTest(Vector2 screenPosition)
		{
			return enabled && gameObject.activeInHierarchy && pixelInset.Contains(screenPosition);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public TextAnchor alignment;
	}
}
