// Stand-in for Unity's objects and components: GameObject, Component, MonoBehaviour, Transform,
// Rigidbody, colliders, Camera, textures, materials and audio; only what the scripts use.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string ownName;
		public virtual string name { get { return ownName; } set { ownName = value; } }
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null); }
		public override string ToString() { return name; }

		// Prefabs are kept as inactive objects of the scene; a clone is a new active object at the given place.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			// The clone gets no components besides its Transform, unlike Unity, whose Instantiate
			// copies all of them.
			GameObject clone = new GameObject(source.name + "(Clone)");
			clone.tag = source.tag;
			clone.transform.position = position;
			clone.transform.localRotation = rotation;
			clone.transform.localScale = source.transform.localScale;
			if (original is Component) return clone.transform;
			return clone;
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		bool isActive = true;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
			transform = AddComponent<Transform>();
		}

		public bool active
		{
			get { return isActive; }
			set { bool waking = value && !isActive; isActive = value; if (waking) Engine.Awake(this); }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			// Awake is not called here. Unity calls it at once on an active object, while here a
			// script added after Run gets its Awake only when its object is next activated.
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components) if (c is T) return (T)c;
			return null;
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public static GameObject Find(string name)
		{
			foreach (GameObject g in all) if (g.isActive && g.name == name) return g;
			return null;
		}

		public void SendMessage(string methodName) { Send(methodName, new object[0]); }
		public void SendMessage(string methodName, object value) { Send(methodName, new object[] { value }); }

		void Send(string methodName, object[] args)
		{
			if (!isActive || !Engine.Notify(this, methodName, args)) Engine.Log("error: SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public bool active { get { return gameObject.active; } set { gameObject.active = value; } }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public static void print(object message) { Engine.Log(message == null ? "Null" : message.ToString()); }
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion localRotation = Quaternion.identity;
	}

	public enum ForceMode { Force, Impulse }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1;
		public void AddForce(Vector3 force, ForceMode mode)
		{
			velocity = velocity + (mode == ForceMode.Impulse ? force / mass : force * Time.deltaTime / mass);
		}
	}

	// Draws its object with a material; `show` prints the material's texture and colour.
	public class Renderer : Component
	{
		public Material material;
	}

	public class Collider : Component
	{
		public float bounciness;
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	// An axis-aligned box of one unit, sized by the object's localScale.
	public class BoxCollider : Collider { }

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public Collider other;
		public ContactPoint[] contacts;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	// An orthographic camera looking along +z, showing orthographicSize world units above and below its centre.
	public class Camera : Component
	{
		public float orthographicSize = 5;
		public static Camera main
		{
			get
			{
				foreach (GameObject g in GameObject.all)
					if (g.active && g.tag == "MainCamera" && g.GetComponent<Camera>() != null) return g.GetComponent<Camera>();
				return null;
			}
		}
		internal float pixelsPerUnit { get { return Screen.height / (2 * orthographicSize); } }

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) * pixelsPerUnit + Screen.width / 2f, (p.y - c.y) * pixelsPerUnit + Screen.height / 2f, p.z - c.z);
		}

		public Ray ScreenPointToRay(Vector3 s)
		{
			Vector3 c = transform.position;
			Vector3 origin = new Vector3((s.x - Screen.width / 2f) / pixelsPerUnit + c.x, (s.y - Screen.height / 2f) / pixelsPerUnit + c.y, c.z);
			// The camera here is always orthographic and the ray always points along +z, whatever
			// the camera's rotation; in Unity both depend on the camera's settings.
			return new Ray(origin, new Vector3(0, 0, 1));
		}
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(string name) { this.name = name; }
	}

	public class Material : Object
	{
		public Color color;
		public Texture mainTexture;
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	// Sounds are lines on the output; a clip that is played "plays" until it is stopped.
	public class AudioSource : Component
	{
		public AudioClip clip;
		public float pitch = 1;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// This only prints the clip's name; nothing is heard.
		/// </summary>
		public void Play() { isPlaying = true; Engine.Log("sound: " + clip); }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip oneShot) { Engine.Log("sound: " + oneShot); }
	}
}
