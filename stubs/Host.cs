// Host side of the engine stand-in: not Unity's API. It plays what the engine does around the
// scripts: frames of 0.02 s, messages found by name, coroutines and invokes, level loads through
// the host's scene builder, prefabs for Resources.Load, the physics' trigger stays, and quitting.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public string method;
			public double due;
			public float repeat;
			public long after;
		}

		/// <summary>Builds scene N; LoadLevel calls it once the old scene is gone.</summary>
		public static Action<int> SceneBuilder;
		internal static List<GameObject> scene = new List<GameObject>();
		internal static Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
		internal static List<Routine> invokes = new List<Routine>();
		static List<Routine> coroutines = new List<Routine>();
		static List<KeyValuePair<GameObject, GameObject>> stays = new List<KeyValuePair<GameObject, GameObject>>();
		static long frame;

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / 0.02f); i > 0; i--)
				Frame();
		}

		static void Frame()
		{
			frame++;
			Time.now += Time.deltaTime;
			Wake();
			Send("FixedUpdate", true);
			foreach (KeyValuePair<GameObject, GameObject> stay in stays.ToArray())
			{
				if (Touching(stay.Key) && Touching(stay.Value))
					stay.Key.SendMessage("OnTriggerStay", stay.Value.collider);
			}
			Send("Update", true);
			foreach (Routine invoke in invokes.ToArray())
			{
				if (!Due(invoke) || !invokes.Contains(invoke))
					continue;
				if (invoke.repeat > 0)
					invoke.due += invoke.repeat;
				else
					invokes.Remove(invoke);
				Call(invoke.owner, invoke.method);
			}
			foreach (Routine routine in coroutines.ToArray())
			{
				if (Due(routine))
					Step(routine);
			}
			foreach (Animation animation in Object.FindObjectsOfType<Animation>())
				animation.Advance();
			if (Application.levelToLoad >= 0)
				Load(Application.levelToLoad);
		}

		/// <summary>Destroys the scene, builds scene N, and wakes its scripts (Awake, then Start).</summary>
		public static void Load(int index)
		{
			Application.levelToLoad = -1;
			foreach (GameObject go in scene)
			{
				go.destroyed = true;
				foreach (Component component in go.components)
					component.destroyed = true;
			}
			scene.Clear();
			stays.Clear();
			invokes.Clear();
			coroutines.Clear();
			Application.loadedLevel = index;
			Debug.Log("level " + index + " loaded");
			SceneBuilder(index);
			Wake();
		}

		/// <summary>Keeps the object out of the scene, for Resources.Load under that path.</summary>
		public static void RegisterPrefab(string path, GameObject prefab)
		{
			List<Transform> parts = new List<Transform>(prefab.GetComponentsInChildren<Transform>());
			scene.RemoveAll(go => parts.Contains(go.transform));
			prefabs[path] = prefab;
		}

		/// <summary>The scene's object of that name, hidden ones too.</summary>
		public static GameObject Named(string name)
		{
			return scene.Find(go => go.name == name);
		}

		/// <summary>The other object's collider stays inside the trigger until Leave.</summary>
		public static void Stay(GameObject trigger, GameObject other)
		{
			stays.Add(new KeyValuePair<GameObject, GameObject>(trigger, other));
		}

		public static void Leave(GameObject trigger, GameObject other)
		{
			if (stays.Remove(new KeyValuePair<GameObject, GameObject>(trigger, other)))
				trigger.SendMessage("OnTriggerExit", other.collider);
		}

		public static void Quit()
		{
			Send("OnApplicationQuit", false);
		}

		static bool Touching(GameObject go)
		{
			return go.activeInHierarchy && go.collider && go.collider.enabled;
		}

		static bool Due(Routine routine)
		{
			return routine.owner && frame > routine.after && Time.now + 1e-4 >= routine.due;
		}

		static void Wake()
		{
			MonoBehaviour[] fresh = Array.FindAll(Object.FindObjectsOfType<MonoBehaviour>(), s => !s.started && s.gameObject.activeInHierarchy);
			foreach (MonoBehaviour script in fresh)
			{
				script.started = true;
				Call(script, "Awake");
			}
			foreach (MonoBehaviour script in fresh)
				Call(script, "Start");
		}

		static void Send(string message, bool enabledOnly)
		{
			foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>())
			{
				if (script && script.started && (!enabledOnly || script.enabled && script.gameObject.activeInHierarchy))
					Call(script, message);
			}
		}

		/// <summary>Calls the script's method of that name, found on its class or a base class.</summary>
		internal static bool Call(MonoBehaviour script, string name, params object[] args)
		{
			for (Type type = script.GetType(); type != null; type = type.BaseType)
			{
				MethodInfo method = type.GetMethod(name, Any);
				if (method == null)
					continue;
				try
				{
					object result = method.Invoke(script, method.GetParameters().Length == 0 ? null : args);
					if (result is IEnumerator)
						StartCoroutine(script, (IEnumerator)result);
				}
				catch (TargetInvocationException e)
				{
					Debug.Log(e.InnerException);
				}
				return true;
			}
			return false;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Step(new Routine { owner = owner, body = body });
		}

		static void Step(Routine routine)
		{
			coroutines.Remove(routine);
			try
			{
				if (!routine.body.MoveNext())
					return;
			}
			catch (Exception e)
			{
				Debug.Log(e);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.due = Time.now + (wait == null ? 0 : wait.seconds);
			routine.after = frame;
			coroutines.Add(routine);
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			invokes.Add(new Routine { owner = owner, method = method, due = Time.now + time, repeat = repeat, after = frame });
		}
	}
}
