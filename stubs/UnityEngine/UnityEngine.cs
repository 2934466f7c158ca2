// A stand-in for the Unity engine, not Unity: only what src/ and the example call. No renderer, sound,
// device or navigation; Engine.Frame takes the place of Unity's player loop.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using static System.MathF;

namespace UnityEngine
{
	public class Object
	{
		public static void Destroy(Object obj)
		{
			// Only a component is removed here, and at once; destroying a GameObject does nothing
			// in this stub, unlike Unity, which removes the object with its children at the end of
			// the frame.
			if (obj is Component c) c.gameObject.components.Remove(c);
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new();
		public string name, tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public void SetActive(bool value) => activeSelf = value;
		public static GameObject Find(string name) => Engine.scene.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		/// <summary>
		/// Inactive children are included in this stub, unlike Unity's default, which skips them.
		/// </summary>
		public T[] GetComponentsInChildren<T>() => Engine.scene.Where(o => o.IsIn(this)).SelectMany(o => o.components.OfType<T>()).ToArray();
		bool IsIn(GameObject root) => this == root || transform.parent != null && transform.parent.gameObject.IsIn(root);

		public void SendMessage(string methodName, object value)
		{
			foreach (var c in components.ToArray()) c.Call(methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Collider collider => GetComponent<Collider>();
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		internal void Call(string method, params object[] args) =>
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
	}

	public class Transform : Component
	{
		/// <summary>
		/// A child's position here does not follow its parent, unlike Unity's world position.
		/// </summary>
		public Vector3 position, eulerAngles;
		public Transform parent;

		public void Rotate(float x, float y, float z) => eulerAngles = eulerAngles + new Vector3(x, y, z);

		// Turns v as Unity does: about z, then x, then y.
		public Vector3 TransformDirection(Vector3 v)
		{
			(v.x, v.y) = Turn(v.x, v.y, eulerAngles.z);
			(v.y, v.z) = Turn(v.y, v.z, eulerAngles.x);
			(v.z, v.x) = Turn(v.z, v.x, eulerAngles.y);
			return v;
		}

		static (float, float) Turn(float a, float b, float degrees)
		{
			float r = degrees * PI / 180, c = Cos(r), s = Sin(r);
			return (a * c - b * s, a * s + b * c);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal List<(IEnumerator routine, float at)> waits = new();

		// Engine.Frame resumes the routine when its wait is over.
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext()) waits.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public static class Engine
	{
		internal static List<GameObject> scene = new();

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (var o in scene.ToArray())
				foreach (var b in o.components.OfType<MonoBehaviour>().ToArray())
				{
					if (!o.activeInHierarchy || !b.enabled) continue;
					if (!b.started)
					{
						b.started = true;
						// No Awake or OnEnable is called in this stub, unlike Unity.
						b.Call("Start");
					}
					b.Call("Update");
					foreach (var w in b.waits.Where(w => w.at <= Time.time).ToArray())
					{
						b.waits.Remove(w);
						b.StartCoroutine(w.routine);
					}
				}
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 down => new Vector3(0, -1, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static float Distance(Vector3 a, Vector3 b) => Sqrt(Dot(a - b, a - b));
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float d = Distance(current, target);
			return d <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / d);
		}
		public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public class Collider : Component
	{
		public float radius = 0.5f;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		// The nearest active sphere collider that the ray enters within maxDistance.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			// Every collider is treated as a sphere of its radius around its object's position,
			// unlike Unity, which uses the collider's real shape.
			var d = direction * (1 / Vector3.Distance(direction, default));
			float best = maxDistance;
			foreach (var o in Engine.scene.Where(o => o.activeInHierarchy))
				foreach (var c in o.components.OfType<Collider>())
				{
					var oc = c.transform.position - origin;
					float t = Vector3.Dot(oc, d), r2 = c.radius * c.radius, square = Vector3.Dot(oc, oc), miss = square - t * t;
					if (square <= r2 || t < 0 || miss > r2) continue;
					float at = t - Sqrt(r2 - miss);
					if (at <= best)
					{
						best = at;
						hitInfo.collider = c;
					}
				}
			return hitInfo.collider != null;
		}
	}

	public struct Color
	{
		public static Color green;
	}

	public static class Debug
	{
		public static void Log(object message) => System.Console.Error.WriteLine(message);
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new();
		public static int GetInt(string key) => ints.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public static class Handheld
	{
		public static void Vibrate() => System.Console.WriteLine("Handheld.Vibrate (no device)");
	}

	public class AudioSource : Behaviour
	{
		float startedAt;
		public bool isPlaying { get; private set; }
		public float time => Time.time - startedAt;
		public void Play() => (isPlaying, startedAt) = (true, Time.time);
	}

	public class NavMeshAgent : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>
		/// The scene is emptied at once and nothing is built, unlike Unity, which loads the named
		/// scene's objects.
		/// </summary>
		public static void LoadScene(string sceneName) => Engine.scene.Clear();
	}
}

namespace UnityEngine.UI
{
	public class Text { }
}
