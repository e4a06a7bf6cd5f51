// Stand-in for the Unity engine: only the members that the scripts, the player and the tests call. Nothing is drawn;
// screen, mouse, GUI and colliders share one frame of pixels from the top left.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Component
	{
		public GameObject gameObject;

		/// <summary>
		/// Each component gets its own Transform, while in Unity every component of a GameObject
		/// shares one.
		/// </summary>
		public Transform transform = new Transform();

		public virtual T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		/// <summary>
		/// A routine that yields null, which Unity takes as a one-frame wait, fails in
		/// Player.Resume, which reads each yield as WaitForSeconds.
		/// </summary>
		public virtual void StartCoroutine(IEnumerator routine)
		{
			Player.Resume(routine);
		}

		public virtual void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			StartCoroutine(Repeat(methodName, time, repeatRate));
		}

		private IEnumerator Repeat(string methodName, float time, float repeatRate)
		{
			yield return new WaitForSeconds(time);
			while (true)
			{
				Send(methodName);
				yield return new WaitForSeconds(repeatRate);
			}
		}

		// A Unity message, by name; a method that yields runs as a coroutine.
		public virtual void Send(string message)
		{
			// Only public methods are found, so a private Start or Update is never called, though
			// Unity sends messages to private methods too.
			MethodInfo method = GetType().GetMethod(message, Type.EmptyTypes);
			if (method != null && method.Invoke(this, null) is IEnumerator routine)
			{
				StartCoroutine(routine);
			}
		}
	}

	public class GameObject
	{
		public string name;

		public string tag;

		public List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Player.objects.Add(this);
		}

		public virtual T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public virtual T GetComponent<T>() where T : Component
		{
			return (T)components.Find(component => component is T);
		}

		public virtual void SendMessage(string methodName)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>())
			{
				behaviour.Send(methodName);
			}
		}

		public static GameObject Find(string name)
		{
			return Player.objects.Find(o => o.name == name);
		}

		/// <summary>
		/// Tags start null, whereas Unity starts them as Untagged and throws on an undefined tag
		/// instead of giving null.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Player.objects.Find(o => o.tag == tag);
		}
	}

	public class Transform
	{
		public Vector3 position;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Collider : Component
	{
		public Rect rect;
	}

	public class Animation : Component
	{
		public float length;

		private float end;

		public virtual bool isPlaying
		{
			get { return Time.time < end; }
		}

		public virtual void Play()
		{
			end = Time.time + length;
		}
	}

	public class Camera : Component
	{
		public static Camera main = new Camera();

		public virtual Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray { origin = position };
		}
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>
		/// Ignores maxDistance and direction and hits the first collider whose rect holds the
		/// point, where Unity finds the nearest one along a 3D ray.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit.collider = Player.objects.SelectMany(o => o.components).OfType<Collider>().FirstOrDefault(c => c.rect.Contains(ray.origin));
			return hit.collider != null;
		}
	}

	public static class Input
	{
		/// <summary>
		/// Counted from the top left like GUI rects, whereas Unity counts mouse y from the bottom.
		/// </summary>
		public static Vector3 mousePosition;

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && Player.tap;
		}
	}

	public class AudioClip
	{
	}

	public class AudioSource
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
		}
	}

	public class Texture
	{
		public string name;
	}

	public class GUIStyle
	{
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public struct Vector3
	{
		public float x;

		public float y;
	}

	public struct Rect
	{
		public float x;

		public float y;

		public float width;

		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector3 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString()
		{
			return x + " " + y + " " + width + " " + height;
		}
	}

	public static class Screen
	{
		public static int width = 854;

		public static int height = 480;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Time
	{
		public static float time;
	}

	public static class Random
	{
		private static System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class PlayerPrefs
	{
		private static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			return (int)prefs.GetValueOrDefault(key, defaultValue);
		}

		public static string GetString(string key)
		{
			return (string)prefs.GetValueOrDefault(key, String.Empty);
		}

		public static void SetInt(string key, int value)
		{
			prefs[key] = value;
		}

		public static void SetString(string key, string value)
		{
			prefs[key] = value;
		}
	}

	public static class Application
	{
		public static string loadedLevelName;

		public static void LoadLevel(string name)
		{
			Player.pending = name;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("open " + url);
		}

		public static void Quit()
		{
			Player.quit = true;
		}
	}

	// What OnGUI draws in a frame, as text.
	public static class GUI
	{
		public static List<string> drawn = new List<string>();

		public static void DrawTexture(Rect position, Texture image)
		{
			drawn.Add("texture " + image.name + " [" + position + "]");
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			drawn.Add("label " + text + " [" + position + "]");
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			drawn.Add("button " + text + " [" + position + "]");
			return Input.GetMouseButtonDown(0) && position.Contains(Input.mousePosition);
		}
	}

	// The Unity player's frame loop, over the scenes that the player (player/) registers.
	public static class Player
	{
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		public static List<GameObject> objects = new List<GameObject>();

		public static string pending;

		public static bool tap;

		public static bool quit;

		private static List<(IEnumerator routine, float due)> routines = new List<(IEnumerator routine, float due)>();

		public static void Frame()
		{
			if (pending != null)
			{
				objects.Clear();
				routines.Clear();
				Application.loadedLevelName = pending;
				pending = null;
				scenes[Application.loadedLevelName]();
				Broadcast("Main");
				Broadcast("Start");
			}
			Broadcast("Update");
			foreach ((IEnumerator routine, float due) waiting in routines.ToList())
			{
				if (waiting.due <= Time.time)
				{
					routines.Remove(waiting);
					Resume(waiting.routine);
				}
			}
			GUI.drawn.Clear();
			Broadcast("OnGUI");
			tap = false;
			Time.time += 0.02f;
		}

		// Runs a coroutine to its next WaitForSeconds, and keeps it until that is over.
		public static void Resume(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				routines.Add((routine, Time.time + ((WaitForSeconds)routine.Current).seconds));
			}
		}

		private static void Broadcast(string message)
		{
			foreach (GameObject o in objects.ToList())
			{
				o.SendMessage(message);
			}
		}
	}
}
