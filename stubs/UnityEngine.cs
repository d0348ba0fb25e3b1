// Stand-in for the Unity engine: only what src/ and example/ call, plus the host's frame loop (Host).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public static void Destroy (Object obj)
		{
			// Only GameObjects are removed at the end of the frame in this stub, and a destroyed
			// component stays, unlike Unity, which also destroys components.
			Host.doomed.Add (obj);
		}

		// Calls a script's method by name, as the engine calls Start, Update and messages.
		internal static object Call (object o, string method, params object[] args)
		{
			var m = o.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault (x => x.Name == method && x.GetParameters ().Length == args.Length);
			return m?.Invoke (o, args);
		}
	}

	public class GameObject : Object
	{
		public string name, tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Host.scene.Add (this);
		}

		public Camera camera { get { return GetComponent<Camera> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }

		public T AddComponent<T> () where T : Component, new()
		{
			// No Awake is called here, unlike Unity, which runs Awake as soon as a component is
			// added.
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
			if (!value)
				Host.routines.RemoveAll (r => r.owner.gameObject == this);
		}

		public static GameObject FindWithTag (string tag)
		{
			// A tag that no object uses gives null in this stub, unlike Unity, which throws for an
			// undefined tag.
			return Host.scene.FirstOrDefault (g => g.activeSelf && g.tag == tag);
		}

		public void SendMessage (string methodName, object value = null)
		{
			// A message that no script handles is ignored here, unlike Unity, which by default
			// logs an error when there is no receiver.
			foreach (var b in components.OfType<MonoBehaviour> ().ToList ())
				Call (b, methodName, value == null ? new object[0] : new[] { value });
		}

		public void SendMessageUpwards (string methodName, object value = null)
		{
			for (var t = transform; t != null; t = t.parent)
				t.gameObject.SendMessage (methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine (IEnumerator routine)
		{
			StartCoroutine (routine, null);
		}

		void StartCoroutine (IEnumerator routine, string name)
		{
			var r = new Host.Routine { owner = this, body = routine, name = name };
			Host.routines.Add (r);
			Host.Step (r);
		}

		public void StartCoroutine (string methodName)
		{
			StartCoroutine ((IEnumerator)Call (this, methodName), methodName);
		}

		// Stops the coroutines started under this name; one that stops itself runs on to its next yield.
		public void StopCoroutine (string methodName)
		{
			Host.routines.RemoveAll (r => r.owner == this && r.name == methodName);
		}

		public void StopAllCoroutines ()
		{
			Host.routines.RemoveAll (r => r.owner == this);
		}

		public void Invoke (string methodName, float time)
		{
			Host.invokes.Add ((this, methodName, Host.time + time));
		}

		public void CancelInvoke (string methodName)
		{
			Host.invokes.RemoveAll (i => i.owner == this && i.method == methodName);
		}
	}

	public struct Vector3
	{
		public float x, y, z;
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 eulerAngles;

		public void Rotate (float xAngle, float yAngle, float zAngle)
		{
			// Each axis angle is added and wrapped with %, so negative sums stay negative, unlike
			// Unity, which composes rotations and reports eulerAngles in 0 to 360.
			eulerAngles.x = (eulerAngles.x + xAngle) % 360;
			eulerAngles.y = (eulerAngles.y + yAngle) % 360;
			eulerAngles.z = (eulerAngles.z + zAngle) % 360;
		}
	}

	public class Camera : Behaviour { }
	public class Collider : Component { }
	public class AudioClip : Object { }
	public class TextMesh : Component { public string text = ""; }

	public class Collision
	{
		public Collider collider;
	}

	public class AudioSource : Behaviour
	{
		public int oneShotsPlayed;

		public void PlayOneShot (AudioClip clip)
		{
			oneShotsPlayed++;
		}
	}

	public class Animation : Behaviour
	{
		string playing;

		public void Play (string animation)
		{
			// Any name counts as playing here, unlike Unity, which plays only a clip that the
			// component holds.
			playing = animation;
		}

		public bool IsPlaying (string name)
		{
			return playing == name;
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public static class Application
	{
		public static int loadedLevel;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	// The host's entry, outside Unity's API: loads a level and runs its frames.
	public static class Host
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public string name;
			public double at;
		}

		internal static List<GameObject> scene = new List<GameObject> ();
		internal static List<Routine> routines = new List<Routine> ();
		internal static List<(MonoBehaviour owner, string method, double at)> invokes = new List<(MonoBehaviour, string, double)> ();
		internal static List<Object> doomed = new List<Object> ();
		internal static double time, fixedTime;

		public static void LoadLevel (int level)
		{
			scene.Clear ();
			routines.Clear ();
			invokes.Clear ();
			doomed.Clear ();
			time = fixedTime = 0;
			UnityEngine.Time.timeScale = 1;
			Application.loadedLevel = level;
		}

		public static void Run (float seconds, int framesPerSecond = 60)
		{
			for (int i = 0; i < Math.Round (seconds * framesPerSecond); i++)
				Frame (1.0 / framesPerSecond);
		}

		internal static void Step (Routine r)
		{
			if (r.body.MoveNext ())
				r.at = time + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
			else
				routines.Remove (r);
		}

		static List<MonoBehaviour> Live ()
		{
			return scene.Where (g => g.activeSelf).SelectMany (g => g.components.OfType<MonoBehaviour> ()).Where (b => b.enabled).ToList ();
		}

		// Times are compared with a little slack, so that sums of frame times don't miss a due step.
		static bool Due (double at)
		{
			return at <= time + 1e-6;
		}

		static void Frame (double delta)
		{
			time += delta * UnityEngine.Time.timeScale;
			foreach (var b in Live ().Where (b => !b.started)) {
				b.started = true;
				Object.Call (b, "Start");
			}
			for (; Due (fixedTime + 0.02); fixedTime += 0.02)
				foreach (var b in Live ())
					Object.Call (b, "FixedUpdate");
			foreach (var b in Live ().Where (b => b.started))
				Object.Call (b, "Update");
			foreach (var i in invokes.Where (i => Due (i.at)).ToList ()) {
				invokes.Remove (i);
				Object.Call (i.owner, i.method);
			}
			foreach (var r in routines.Where (r => Due (r.at)).ToList ())
				if (routines.Contains (r))
					Step (r);
			foreach (var g in doomed.OfType<GameObject> ()) {
				scene.Remove (g);
				g.SetActive (false);
				invokes.RemoveAll (i => i.owner.gameObject == g);
			}
			doomed.Clear ();
		}
	}
}
