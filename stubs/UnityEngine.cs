// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): the members
// the game's scripts call, with the engine's documented behaviour for what they rely on, plus the player
// loop, scene loading and messages that the console player (player/) drives. No rendering or physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		public string tag = "Untagged";
		public readonly Transform transform;
		readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			this.transform = this.AddComponent<Transform>();
			PlayerLoop.objects.Add(this);
		}

		/// <summary>Not an engine member: the object's path from the root, as GameObject.Find reads it.</summary>
		public string path => (this.transform.parent == null ? "" : this.transform.parent.gameObject.path) + "/" + this.name;
		public bool activeSelf => this.active;
		public bool activeInHierarchy => this.active && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			this.active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			this.components.Add(component);
			return component;
		}

		public T GetComponent<T>() => this.components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => this.components.OfType<T>().ToArray();

		/// <summary>Calls the named method, public or not, on each script of this object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour script in this.GetComponents<MonoBehaviour>())
			{
				script.Call(methodName, value);
			}
		}

		/// <summary>An active object by name, or by its path from the root when the name starts with '/'.</summary>
		public static GameObject Find(string name) =>
			PlayerLoop.objects.FirstOrDefault(o => o.activeInHierarchy && (name.StartsWith("/") ? o.path == name : o.name == name));

		public static GameObject FindWithTag(string tag) => PlayerLoop.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => this.gameObject.transform;
		public string tag => this.gameObject.tag;
		public T GetComponent<T>() => this.gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>Runs the routine to its first yield now; it goes on once its WaitForSeconds has passed in scaled time.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			PlayerLoop.Resume(this, routine);
		}

		/// <summary>Calls a script's own method by name, as the engine does; an exception is logged and play goes on.</summary>
		internal void Call(string methodName, object value = null)
		{
			MethodInfo method = this.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
			}
		}
	}

	/// <summary>The engine's player loop: frames of 1/60 s over the loaded scene's objects.</summary>
	public static class PlayerLoop
	{
		public const float frameTime = 1f / 60f;
		public static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, double resumeAt)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
		static double scaledTime;

		/// <summary>One frame: a pending scene load, then Awake, Start, Update and the coroutines that are due.</summary>
		public static void Frame()
		{
			if (SceneManager.pending >= 0)
			{
				objects.Clear();
				routines.Clear();
				SceneManager.loaded = SceneManager.pending;
				SceneManager.pending = -1;
				SceneManager.build(SceneManager.buildOrder[SceneManager.loaded]);
			}
			scaledTime += Time.deltaTime;
			foreach (MonoBehaviour script in Scripts())
			{
				Wake(script);
			}
			foreach (MonoBehaviour script in Scripts().Where(s => s.enabled && !s.started))
			{
				Wake(script);
				script.started = true;
				script.Call("Start");
			}
			foreach (MonoBehaviour script in Scripts().Where(s => s.enabled && s.started))
			{
				script.Call("Update");
			}
			var due = routines.FindAll(r => r.resumeAt <= scaledTime);
			routines.RemoveAll(r => r.resumeAt <= scaledTime);
			foreach (var r in due.Where(r => r.owner.gameObject.activeInHierarchy))
			{
				Resume(r.owner, r.routine);
			}
		}

		// The scripts of active objects, each object's activity read as the loop reaches it.
		static IEnumerable<MonoBehaviour> Scripts()
		{
			for (int i = 0; i < objects.Count; i++)
			{
				if (objects[i].activeInHierarchy)
				{
					foreach (MonoBehaviour script in objects[i].GetComponents<MonoBehaviour>())
					{
						yield return script;
					}
				}
			}
		}

		static void Wake(MonoBehaviour script)
		{
			if (!script.awoken)
			{
				script.awoken = true;
				script.Call("Awake");
			}
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			try
			{
				if (routine.MoveNext())
				{
					routines.Add((owner, routine, scaledTime + ((routine.Current as WaitForSeconds)?.seconds ?? 0f)));
				}
			}
			catch (Exception e)
			{
				Debug.Log(e);
			}
		}
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime => PlayerLoop.frameTime * timeScale;
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		/// <summary>Set by the player: the key pressed, and the key released, in this frame.</summary>
		public static KeyCode down, up;

		public static bool GetKeyDown(KeyCode key) => key == down;
		public static bool GetKeyUp(KeyCode key) => key == up;
	}

	/// <summary>Kept while the process runs; a missing key reads 0.</summary>
	public static class PlayerPrefs
	{
		public static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>();

		public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}
	}

	public static class Application
	{
		public static int loadedLevel => SceneManager.loaded;
		public static string loadedLevelName => SceneManager.buildOrder[SceneManager.loaded];

		public static void LoadLevel(string name)
		{
			LoadLevel(Array.IndexOf(SceneManager.buildOrder, name));
		}

		/// <summary>The scene loads at the start of the next frame, and its objects replace the ones before.</summary>
		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= SceneManager.buildOrder.Length)
			{
				Debug.Log("Scene " + index + " couldn't be loaded: it is not in the build order");
			}
			else
			{
				SceneManager.pending = index;
			}
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL: " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("Quit");
			Environment.Exit(0);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public static class Mathf
	{
		public static int FloorToInt(float f) => (int)Math.Floor(f);

		public static int Max(int a, int b) => Math.Max(a, b);
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public override string ToString() => FormattableString.Invariant($"({this.x:F1}, {this.y:F1})");
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up => new Vector3(0f, 1f, 0f);
		public static Vector3 right => new Vector3(1f, 0f, 0f);
		public static Vector3 forward => new Vector3(0f, 0f, 1f);
		public float magnitude => MathF.Sqrt(this.x * this.x + this.y * this.y + this.z * this.z);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public override string ToString() => FormattableString.Invariant($"({this.x:F1}, {this.y:F1}, {this.z:F1})");
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			float half = angle * MathF.PI / 360f, s = MathF.Sin(half) / axis.magnitude;
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, MathF.Cos(half));
		}

		/// <summary>Turns forward to the direction, then keeps the world up: a yaw, then a pitch.</summary>
		public static Quaternion LookRotation(Vector3 forward) =>
			AngleAxis(MathF.Atan2(forward.x, forward.z) * 180f / MathF.PI, Vector3.up) * AngleAxis(-MathF.Asin(forward.y / forward.magnitude) * 180f / MathF.PI, Vector3.right);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z), t = Vector3.Cross(u, v) * 2f;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	/// <summary>Positions are world positions; the parent gives the hierarchy only.</summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;
		public Vector3 forward => this.rotation * Vector3.forward;

		public void LookAt(Transform target)
		{
			this.rotation = Quaternion.LookRotation(target.position - this.position);
		}

		/// <summary>Moves in the object's own space.</summary>
		public void Translate(Vector3 translation)
		{
			this.position += this.rotation * translation;
		}

		/// <summary>Turns about an axis of the object's own space.</summary>
		public void Rotate(Vector3 axis, float angle)
		{
			this.rotation *= Quaternion.AngleAxis(angle, axis);
		}
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		readonly Collider collider;

		public Collision(Collider collider)
		{
			this.collider = collider;
		}

		public GameObject gameObject => this.collider.gameObject;
	}

	/// <summary>A blank placeholder: only its name.</summary>
	public class Texture
	{
		public string name;
	}

	public class Material
	{
		public Texture mainTexture;
		public Vector2 mainTextureOffset;

		public void SetTextureOffset(string name, Vector2 offset)
		{
			this.mainTextureOffset = offset;
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Camera : Behaviour
	{
		public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
	}

	public class AudioSource : Behaviour
	{
	}

	public static class AudioListener
	{
		public static bool pause;
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
	}

	public class Text : Behaviour
	{
		public string text = "";
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>The build order and each scene's objects, both given by the start.</summary>
	public static class SceneManager
	{
		public static string[] buildOrder = new string[0];
		public static Action<string> build;
		internal static int loaded = -1, pending = -1;
	}
}
