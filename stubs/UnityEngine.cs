// Stand-in for the Unity engine (its 4.x API): only the members the game's scripts call, kept in
// memory. There is no rendering, physics, sound or input here; Host.cs plays the frames.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }

		public override string ToString() { return name; }

		public static Object Instantiate(Object original) { return ((GameObject)original).Copy(null); }

		/// <summary>
		/// Unity destroys at the end of the frame and also takes a GameObject; here the component
		/// goes at once and a GameObject throws.
		/// </summary>
		public static void Destroy(Object component)
		{
			((Component)component).gameObject.components.Remove((Component)component);
			component.destroyed = true;
		}

		/// <summary>
		/// Inactive objects' components are returned too, unlike Unity, which leaves them out.
		/// </summary>
		public static T[] FindObjectsOfType<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Host.scene)
				found.AddRange(go.GetComponents<T>());
			return found.ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		/// <summary>
		/// Any string is accepted as a tag here; Unity throws for a tag not defined in the project.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; private set; }

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			activeSelf = true;
			AddComponent(typeof(Transform));
			foreach (Type type in components)
				AddComponent(type);
			Host.scene.Add(this);
		}

		internal bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public static GameObject Find(string name)
		{
			return Host.scene.Find(go => go.name == name && go.activeInHierarchy);
		}

		public void SetActive(bool value) { activeSelf = value; }

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			if (component is Transform)
			{
				// A RectTransform added to an object becomes its transform.
				components.Remove(transform);
				transform = (Transform)component;
			}
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public T GetComponent<T>() where T : Component
		{
			T[] found = GetComponents<T>();
			return found.Length > 0 ? found[0] : null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.FindAll(c => c is T).ConvertAll(c => (T)c).ToArray();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T[] found = GetComponentsInChildren<T>();
			return found.Length > 0 ? found[0] : null;
		}

		/// <summary>
		/// Inactive children are searched too, while Unity skips them unless includeInactive is
		/// true.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>(GetComponents<T>());
			foreach (Transform child in transform)
				found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return found.ToArray();
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		/// <summary>Calls the method on each script of this object; false when none has it.</summary>
		public bool SendMessage(string methodName, params object[] value)
		{
			bool received = false;
			foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
				received |= Host.Call(script, methodName, value);
			// Unity's SendMessage returns nothing and logs an error when no script has the method;
			// this one returns false.
			return received;
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name);
			copy.tag = tag;
			copy.activeSelf = activeSelf;
			copy.components.Clear();
			foreach (Component component in components)
			{
				Component clone = component.Clone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			copy.transform = copy.GetComponent<Transform>();
			copy.transform.children = new List<Transform>();
			copy.transform.parent = parent;
			foreach (Transform child in transform)
				child.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public Renderer renderer { get { return gameObject.renderer; } }

		internal virtual Component Clone() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print(object message) { Debug.Log(message); }

		public void StartCoroutine(IEnumerator routine) { Host.StartCoroutine(this, routine); }

		public void StartCoroutine(string methodName) { Host.Call(this, methodName); }

		public void Invoke(string methodName, float time) { Host.AddInvoke(this, methodName, time, 0); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.AddInvoke(this, methodName, time, repeatRate);
		}

		public void CancelInvoke(string methodName)
		{
			Host.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
		}

		internal override Component Clone()
		{
			MonoBehaviour clone = (MonoBehaviour)base.Clone();
			clone.started = false;
			return clone;
		}
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		// Nothing turns an object here: a rotation is only kept and copied.
		public Quaternion rotation = Quaternion.identity;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		/// <summary>
		/// Parent rotation and scale are ignored here: position is only the sum of local positions,
		/// where Unity applies both.
		/// </summary>
		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Transform GetChild(int index) { return children[index]; }

		public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }

		public void Translate(float x, float y, float z) { localPosition = localPosition + new Vector3(x, y, z); }

		/// <summary>
		/// The direction is returned unchanged; Unity turns it by the inverse of the transform's
		/// rotation.
		/// </summary>
		public Vector3 InverseTransformDirection(Vector3 direction) { return direction; }
	}

	public class RectTransform : Transform { }

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return new Vector3(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t), Mathf.Lerp(a.z, b.z, t));
		}

		public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public struct Quaternion
	{
		public static readonly Quaternion identity = new Quaternion();
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * (t < 0 ? 0 : t > 1 ? 1 : t);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Time
	{
		public static float timeScale = 1;
		internal static double now;
		/// <summary>
		/// Every frame lasts 0.02 s scaled by timeScale, unlike Unity's varying frame time.
		/// </summary>
		public static float deltaTime { get { return 0.02f * timeScale; } }
		public static float unscaledDeltaTime { get { return 0.02f; } }
	}

	public class Rigidbody : Component
	{
		/// <summary>
		/// Velocity is only stored; nothing here moves the body by it, unlike Unity's physics.
		/// </summary>
		public Vector3 velocity;
	}

	public class Collider : Behaviour { }

	public class Renderer : Behaviour { }

	public class Camera : Behaviour
	{
		public float depth;
	}

	public class ParticleEmitter : Behaviour
	{
		public bool emit = true;
	}

	public class AudioSource : Behaviour
	{
		// No sound device here: playing shows the source's name.
		public void Play() { Debug.Log(name + " plays"); }
	}

	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	public class AnimationState
	{
		public float speed = 1, time, length;
		internal bool playing;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] { get { return states[name]; } }

		public bool isPlaying { get { foreach (AnimationState state in states.Values) if (state.playing) return true; return false; } }

		/// <summary>Plays from the state's current time, stopping the others.</summary>
		public void Play(string animation)
		{
			foreach (AnimationState state in states.Values)
				state.playing = false;
			states[animation].playing = true;
		}

		public void CrossFade(string animation) { Play(animation); }

		/// <summary>Host side: the art is not here, so the host gives each clip its length.</summary>
		public void AddClip(string name, float length) { states[name] = new AnimationState { length = length }; }

		internal void Advance()
		{
			foreach (AnimationState state in states.Values)
			{
				if (!state.playing)
					continue;
				state.time += state.speed * Time.deltaTime;
				if (state.time > state.length || state.time < 0)
				{
					state.playing = false;
					state.time = 0;
				}
			}
		}

		internal override Component Clone()
		{
			Animation clone = (Animation)base.Clone();
			clone.states = new Dictionary<string, AnimationState>();
			foreach (KeyValuePair<string, AnimationState> state in states)
				clone.AddClip(state.Key, state.Value.length);
			return clone;
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory only; Unity saves the values between runs.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) { ints[key] = value; }

		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Application
	{
		public static int loadedLevel;
		internal static int levelToLoad = -1;

		/// <summary>The level loads at the end of the frame.</summary>
		public static void LoadLevel(int index) { levelToLoad = index; }

		// No browser here: the address is shown.
		public static void OpenURL(string url) { Debug.Log("open " + url); }
	}

	public static class Resources
	{
		/// <summary>
		/// A path with no prefab throws KeyNotFoundException here; Unity returns null.
		/// </summary>
		public static Object Load(string path) { return Host.prefabs[path]; }
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
