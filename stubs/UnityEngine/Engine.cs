// Stand-in for the Unity engine, which no registry serves: only the members that src/ and example/ call.
// The host registers the scenes (SceneManager.buildSettings) and runs the frames (MonoBehaviour.RunFrame).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute {
	}

	public class GameObject : Object {
		public static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public readonly RectTransform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) {
			this.name = name;
			transform = new RectTransform { gameObject = this };
			all.Add(this);
		}

		public static GameObject Find(string name) {
			// Matches the full name over every object, shown or hidden. Unity's GameObject.Find
			// skips inactive objects and reads a "/" as a path through parents, whereas names here
			// such as GameSplash/text are flat.
			return all.FirstOrDefault(o => o.name == name);
		}

		public void SetActive(bool value) {
			activeSelf = value;
		}

		public Component AddComponent(Type type) {
			// Awake is not sent here. Unity sends it at once when a script is added to an active
			// object.
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component {
		public Transform parent;
		public Vector3 localScale = Vector3.one;

		public void SetParent(Transform parent, bool worldPositionStays) {
			// worldPositionStays is ignored and no position changes, unlike in Unity.
			this.parent = parent;
		}
	}

	public class RectTransform : Transform {
		public Vector2 anchoredPosition, sizeDelta;
	}

	public class MonoBehaviour : Component {
		static double now;
		internal static readonly List<(double time, IEnumerator routine)> routines = new List<(double, IEnumerator)>();
		internal static readonly List<(double time, string method, MonoBehaviour target)> invokes = new List<(double, string, MonoBehaviour)>();

		// Runs one frame: due Invokes, then routines whose wait is over, then a scene load asked for.
		public static void RunFrame(float deltaTime) {
			Time.deltaTime = deltaTime;
			now += deltaTime;
			foreach (var invoke in invokes.ToArray()) {
				if (invoke.time <= now && invokes.Remove(invoke)) {
					invoke.target.Send(invoke.method);
				}
			}
			foreach (var entry in routines.ToArray()) {
				if (entry.time <= now && routines.Remove(entry)) {
					Resume(entry.routine);
				}
			}
			SceneManagement.SceneManager.LoadAskedScene();
		}

		static void Resume(IEnumerator routine) {
			if (routine.MoveNext()) {
				routines.Add((routine.Current is WaitForSeconds wait ? now + wait.seconds : now, routine));
			}
		}

		internal void Send(string method) {
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
		}

		public Coroutine StartCoroutine(IEnumerator routine) {
			Resume(routine);
			return new Coroutine { routine = routine };
		}

		public void StopCoroutine(Coroutine coroutine) {
			routines.RemoveAll(entry => entry.routine == coroutine.routine);
		}

		public void Invoke(string methodName, float time) {
			invokes.Add((now + time, methodName, this));
		}
	}

	public class Coroutine {
		internal IEnumerator routine;
	}

	public class WaitForSeconds {
		public readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public class WaitForFixedUpdate {
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Mathf {
		public const float Deg2Rad = (float)(Math.PI / 180);

		public static float Sin(float f) {
			return (float)Math.Sin(f);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void LogError(object message) {
			Console.WriteLine("Error: " + message);
		}
	}

	// No browser here: the URL is printed.
	public static class Application {
		public static void OpenURL(string url) {
			Debug.Log("Application.OpenURL " + url);
		}
	}

	public static class GUIUtility {
		/// <summary>
		/// This is a plain field that starts empty, whereas Unity's reads and writes the system
		/// clipboard.
		/// </summary>
		public static string systemCopyBuffer = string.Empty;
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values are held in memory only and are lost at exit, whereas Unity's PlayerPrefs persist
		/// between runs.
		/// </summary>
		static readonly Dictionary<string, string> strings = new Dictionary<string, string>();

		public static string GetString(string key, string defaultValue) {
			return strings.TryGetValue(key, out string value) ? value : defaultValue;
		}

		public static void SetString(string key, string value) {
			strings[key] = value;
		}
	}

	public class Sprite : Object {
		public readonly float width, height;

		public Sprite(string name, float width, float height) {
			this.name = name;
			this.width = width;
			this.height = height;
		}
	}

	public class SpriteRenderer : Component {
	}

	public class AudioClip : Object {
		public AudioClip(string name) {
			this.name = name;
		}
	}

	// No speaker here: the clip is printed.
	public class AudioSource : Component {
		public void PlayOneShot(AudioClip clip) {
			Debug.Log("AudioSource.PlayOneShot " + clip.name);
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 one => new Vector3(1, 1, 1);
	}

	public struct Color {
		public float r, g, b, a;
	}
}
