// Stand-in for the Unity engine (its 4.x API), which can't be had here: only the members that the
// game's scripts and the other stand-ins call. Nothing is rendered and there is no physics; what a
// player would see or hear is printed, one line each. Engine.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		/// <summary>False for a null or destroyed object, so scripts can write if(obj) and !obj.</summary>
		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		/// <summary>Done at the end of the frame.</summary>
		public static void Destroy(Object obj) { Engine.destroys.Add(obj); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			Engine.components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name); }

		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.objects.Where(o => o.tag == tag).ToArray(); }

		/// <summary>Calls the method of that name, private ones too, on every script of this object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in components.ToArray())
				Engine.Call(component, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component
	{
		/// <summary>Runs the routine up to its first yield at once; Engine resumes it when its wait is over.</summary>
		public void StartCoroutine(IEnumerator routine) { Engine.Resume(this, routine); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;

		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }
	}

	public class Animation : Component
	{
		string clip;

		/// <summary>Keeps the clip, and prints it when it changes.</summary>
		public bool Play(string animation)
		{
			if (clip != animation)
				Engine.Print(name + ": " + animation);
			clip = animation;
			return true;
		}
	}

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip) { Engine.Print("sound " + clip.name); }

		public void Stop() { }
	}

	public class Camera : Component
	{
		/// <summary>The camera rendering now, set by Engine for each camera in turn.</summary>
		public static Camera current;
	}

	/// <summary>A flat terrain at its object's height.</summary>
	public class Terrain : Component
	{
		public static Terrain activeTerrain { get { return Engine.components.OfType<Terrain>().FirstOrDefault(); } }

		public float SampleHeight(Vector3 worldPosition) { return transform.position.y; }
	}

	public class Collider : Component { }

	public class Collision
	{
		public Collision(GameObject gameObject) { this.gameObject = gameObject; }

		public GameObject gameObject { get; private set; }
	}

	public class Texture : Object { }

	public class AudioClip : Object { }

	public class GUIStyle
	{
		public string name;
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float timeScale = 1;

		/// <summary>One frame is 1/50 s of real time, scaled.</summary>
		public static float deltaTime { get { return timeScale / 50f; } }

		/// <summary>Scaled seconds since the run began; what WaitForSeconds counts.</summary>
		internal static double time;
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		/// <summary>Turns +z onto forward with +y up: a yaw about y after a pitch about x.</summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			double yaw = Math.Atan2(forward.x, forward.z) / 2;
			double pitch = -Math.Atan2(forward.y, Math.Sqrt(forward.x * forward.x + forward.z * forward.z)) / 2;
			double sy = Math.Sin(yaw), cy = Math.Cos(yaw), sp = Math.Sin(pitch), cp = Math.Cos(pitch);
			return new Quaternion((float)(cy * sp), (float)(sy * cp), (float)(-sy * sp), (float)(cy * cp));
		}

		/// <summary>The shorter arc from a to b, t clamped to 0..1.</summary>
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Math.Max(0, Math.Min(1, t));
			double dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			double sign = dot < 0 ? -1 : 1;
			dot *= sign;
			double wa = 1 - t, wb = t;
			if (dot < 0.9995)
			{
				double angle = Math.Acos(dot);
				wa = Math.Sin(wa * angle) / Math.Sin(angle);
				wb = Math.Sin(wb * angle) / Math.Sin(angle);
			}
			wb *= sign;
			double qx = wa * a.x + wb * b.x, qy = wa * a.y + wb * b.y, qz = wa * a.z + wb * b.z, qw = wa * a.w + wb * b.w;
			double length = Math.Sqrt(qx * qx + qy * qy + qz * qz + qw * qw);
			return new Quaternion((float)(qx / length), (float)(qy / length), (float)(qz / length), (float)(qw / length));
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			// v + 2w(q×v) + 2q×(q×v)
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Cross(u, v) * 2;
			return v + t * q.w + Cross(u, t);
		}

		static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
	}

	/// <summary>Only the scale is kept: the scripts pass a zero position and no rotation.</summary>
	public struct Matrix4x4
	{
		internal Vector3 scale;

		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) { return new Matrix4x4 { scale = s }; }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	/// <summary>Immediate mode, origin top-left. Each call is listed in screen pixels for the frame's screen line.</summary>
	public static class GUI
	{
		public static Matrix4x4 matrix;

		/// <summary>The tap of this frame in screen pixels, until a button takes it.</summary>
		internal static Vector3? tap;
		internal static readonly List<string> drawn = new List<string>();

		static Rect OnScreen(Rect r)
		{
			Vector3 s = matrix.scale;
			return new Rect(r.x * s.x, r.y * s.y, r.width * s.x, r.height * s.y);
		}

		static string Place(Rect r) { return string.Format("({0:0},{1:0},{2:0},{3:0})", r.x, r.y, r.width, r.height); }

		public static void DrawTexture(Rect position, Texture image) { drawn.Add(image.name + Place(OnScreen(position))); }

		public static void Label(Rect position, string text, GUIStyle style) { drawn.Add("\"" + text + "\""); }

		/// <summary>True when the frame's tap falls inside; the first such button uses the tap up.</summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Rect r = OnScreen(position);
			drawn.Add("[" + style.name + "]" + Place(r));
			if (tap == null)
				return false;
			Vector3 p = tap.Value;
			if (p.x < r.x || p.y < r.y || p.x >= r.x + r.width || p.y >= r.y + r.height)
				return false;
			tap = null;
			return true;
		}
	}

	public static class Screen
	{
		public static int width { get; private set; }
		public static int height { get; private set; }

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		/// <summary>Keys and buttons the host pressed for this frame.</summary>
		internal static readonly HashSet<string> pressed = new HashSet<string>();

		public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key.ToString()); }

		public static bool GetButton(string buttonName) { return pressed.Contains(buttonName); }
	}

	/// <summary>In memory for the run.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) { int value; return ints.TryGetValue(key, out value) ? value : 0; }

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
			Engine.Print("pref " + key + " = " + value);
		}
	}

	public static class Application
	{
		/// <summary>The build index of the scene loaded last.</summary>
		public static int loadedLevel { get; internal set; }

		/// <summary>The scene to load at the end of this frame.</summary>
		internal static string pending;

		public static void LoadLevel(string name) { pending = name; }

		public static void LoadLevel(int index) { pending = Engine.levels[index]; }

		public static void OpenURL(string url) { Engine.Print("open " + url); }

		public static void Quit()
		{
			Engine.Print("quit");
			Engine.quit = true;
		}
	}

	public enum AndroidActivityIndicatorStyle { Large }

	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }

		public static void StartActivityIndicator() { Engine.Print("spinner"); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print(message.ToString()); }
	}
}
