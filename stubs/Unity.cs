// Stand-in for the Unity engine: what the scripts call, and what Host needs to run them. Nothing is drawn or heard; it is logged.
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;

namespace UnityEngine
{
	public class Object { public string name; }
	public class Material : Object { }
	public class AudioClip : Object { }

	public class GameObject : Object
	{
		internal static List<GameObject> all = new();
		List<Component> components = new();
		public List<GameObject> children = new();
		public string tag;
		public bool active = true;
		public GameObject(string name) { this.name = name; all.Add(this); }
		public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public Animation animation => GetComponent<Animation>();
		public Renderer renderer => GetComponent<Renderer>();
		public void SetActiveRecursively(bool state)
		{
			active = state;
			Debug.Log(name + (state ? " shown" : " hidden"));
			children.ForEach(c => c.SetActiveRecursively(state));
		}
		// Unity delivers messages to active objects only, private methods too.
		public void SendMessage(string methodName)
		{
			// A method that no component has is skipped silently here, unlike Unity, whose default
			// RequireReceiver option logs an error.
			if (active)
				foreach (var c in components)
					c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, null);
		}
	}

	public class Component
	{
		public GameObject gameObject;
		public string tag => gameObject.tag;
		public AudioSource audio => gameObject.GetComponent<AudioSource>();
	}
	public class Collider : Component { public RectangleF screenRect; }
	/// <summary>
	/// Material can only be set here, and setting it just logs; in Unity it can also be read.
	/// </summary>
	public class Renderer : Component { public Material material { set => Debug.Log(gameObject.name + " wears " + value.name); } }
	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip) => Debug.Log("sound " + clip.name);
		public void Stop() => Debug.Log("sound stopped");
	}

	public class MonoBehaviour : Component
	{
		internal static List<(IEnumerator routine, float at)> coroutines = new();
		public void StartCoroutine(IEnumerator routine) => Resume(routine);
		static void Resume(IEnumerator routine)
		{
			if (routine.MoveNext())
				coroutines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}
		internal static void ResumeCoroutines()
		{
			var due = coroutines.FindAll(c => c.at <= Time.time);
			coroutines.RemoveAll(due.Contains);
			due.ForEach(c => Resume(c.routine));
		}
		public static void print(object message) => Debug.Log(message);
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum WrapMode { Default, Loop }
	public enum QueueMode { PlayNow }

	public class AnimationState
	{
		public float length;
		public WrapMode wrapMode;
		internal float? started, fadeEnd;
		internal bool playing => started != null && (fadeEnd == null || Time.time < fadeEnd) && (wrapMode == WrapMode.Loop || Time.time < started + length);
	}

	public class Animation : Component
	{
		public Dictionary<string, AnimationState> clips = new();
		public AnimationState this[string name] => clips[name];
		public AnimationState GetClip(string name) => clips[name];
		public bool isPlaying => clips.Values.Any(c => c.playing);
		public bool IsPlaying(string name) => clips[name].playing;
		public void Stop() { foreach (var c in clips.Values) c.started = c.fadeEnd = null; }
		// The other clips fade out over 0.3 s and report playing until then.
		public void CrossFade(string animation)
		{
			foreach (var c in clips.Values) c.fadeEnd ??= Time.time + 0.3f;
			clips[animation].started = Time.time;
			clips[animation].fadeEnd = null;
			Debug.Log(gameObject.name + " plays " + animation);
		}
		public void PlayQueued(string animation, QueueMode queue) => CrossFade(animation);
	}

	public static class Time
	{
		static Stopwatch clock = Stopwatch.StartNew();
		/// <summary>
		/// Read from a running clock, so it advances within a frame; Unity's Time.time stays fixed
		/// for the whole frame.
		/// </summary>
		public static float time => (float)clock.Elapsed.TotalSeconds;
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}
	public enum TouchPhase { Began }
	public struct Touch { public TouchPhase phase; public Vector2 position; }
	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static List<Touch> touches = new();
		public static KeyCode keyUp;
		public static int touchCount => touches.Count;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetKeyUp(KeyCode key) => keyUp == key;
	}

	public struct Ray { public Vector2 origin; }
	public struct RaycastHit { public Collider transform; }
	public class Camera
	{
		public static Camera main = new();
		public Ray ScreenPointToRay(Vector2 position) => new Ray { origin = position };
	}
	public static class Physics
	{
		// Hits the active collider whose screen rectangle holds the point.
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit.transform = GameObject.all.Where(g => g.active).Select(g => g.GetComponent<Collider>())
				.FirstOrDefault(c => c != null && c.screenRect.Contains(ray.origin.x, ray.origin.y));
			return hit.transform != null;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		internal static bool quit;
		public static void Quit() => quit = true;
		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
	}

	// Kept in the file that PREFS names (prefs.txt by default), one key=value a line.
	public static class PlayerPrefs
	{
		static string file => Environment.GetEnvironmentVariable("PREFS") ?? "prefs.txt";
		static Dictionary<string, int> Read() => File.Exists(file) ? File.ReadLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new();
		public static bool HasKey(string key) => Read().ContainsKey(key);
		/// <summary>
		/// A missing key throws here, unlike Unity, which returns 0.
		/// </summary>
		public static int GetInt(string key) => Read()[key];
		public static void SetInt(string key, int value)
		{
			var prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}
		public static void Save() { }
	}
}
