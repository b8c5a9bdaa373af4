// Stand-in for the Unity engine: only what src/ and example/ call. Nothing is drawn and no physics is simulated.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public override string ToString() { return string.Format("({0:0.##}, {1:0.##})", x, y); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static implicit operator N.Vector3(Vector3 v) { return new N.Vector3(v.x, v.y, v.z); }
		public static implicit operator Vector3(N.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }
		/// <summary>
		/// Drops trailing zeros, so 0.4 prints as 0.4 and 20 as 20, unlike Unity, which prints a
		/// fixed number of decimals.
		/// </summary>
		public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
		public static Quaternion AngleAxis(float angle, Vector3 axis) { return N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis), angle * MathF.PI / 180); }
		public static Quaternion operator *(Quaternion a, Quaternion b) { return (N.Quaternion)a * (N.Quaternion)b; }
		public static Vector3 operator *(Quaternion q, Vector3 v) { return N.Vector3.Transform(v, q); }
		public static implicit operator N.Quaternion(Quaternion q) { return new N.Quaternion(q.x, q.y, q.z, q.w); }
		public static implicit operator Quaternion(N.Quaternion q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }
	}

	public struct Matrix4x4 {
		N.Matrix4x4 m;
		public static Matrix4x4 TRS(Vector3 position, Quaternion rotation, Vector3 scale)
		{
			return new Matrix4x4 { m = N.Matrix4x4.CreateScale(scale) * N.Matrix4x4.CreateFromQuaternion(rotation) * N.Matrix4x4.CreateTranslation(position) };
		}
		public Vector3 MultiplyPoint(Vector3 point) { return N.Vector3.Transform(point, m); }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf {
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
	}

	public class Object {
		internal float destroyTime = float.MaxValue;

		/// <summary>
		/// Accepts only GameObjects and calls neither Awake nor Start on the clone, unlike Unity,
		/// which takes any Object and wakes an active clone.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject from = (GameObject)original;
			GameObject clone = new GameObject(from.name + "(Clone)") { tag = from.tag };
			clone.components = from.components.Select(c => c.CopyTo(clone)).ToList();
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		public static void Destroy(Object obj, float t = 0) { obj.destroyTime = Time.time + t; }
	}

	public class GameObject : Object {
		// The objects of the scene that is loaded; the host clears it for a new scene and drops destroyed ones.
		public static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string name;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			all.Add(this);
		}

		public bool destroyed { get { return Time.time >= destroyTime; } }
		public Transform transform { get { return GetComponent<Transform>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public static GameObject Find(string name) { return all.FirstOrDefault(o => o.name == name && !o.destroyed); }

		// Calls the method, private ones too, on each component that has it, as the engine does.
		public void SendMessage(string methodName, object value = null)
		{
			// When no component has the method nothing happens, unlike Unity, which by default
			// logs an error for a message with no receiver.
			foreach(Component c in components.ToArray())
			{
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if(m != null)
					m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }

		internal Component CopyTo(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour {
		public static void print(object message) { Console.WriteLine(message); }
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		/// <summary>
		/// The same as rotation here, as this stub has no parents, unlike Unity, where
		/// localRotation is relative to the parent.
		/// </summary>
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion turn = Quaternion.AngleAxis(angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}
	}

	public class Rigidbody : Component {
		public bool isKinematic;
		/// <summary>
		/// Only stored: nothing moves the object by its velocity, unlike Unity's physics.
		/// </summary>
		public Vector3 velocity, angularVelocity;
	}

	public class AudioSource : Behaviour {
		public int plays;
		/// <summary>
		/// Only counts calls; no sound plays.
		/// </summary>
		public void Play() { plays++; }
	}

	public class Camera : Behaviour {
		public static Camera mainCamera;
	}

	public class GUIText : Behaviour {
		public string text;
	}

	public class GUITexture : Behaviour { }

	public class GUISkin : Object { }

	public class Collision {
		public GameObject gameObject;
	}

	public static class Time {
		public static float deltaTime, time, timeScale = 1;
	}

	public static class Screen {
		/// <summary>
		/// Settable fields here; in Unity, Screen.width and height are read-only.
		/// </summary>
		public static int width = 1280, height = 800;
	}

	public enum TouchPhase { Began, Moved }

	public struct Touch {
		public int tapCount;
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	public static class Input {
		public static Vector3 acceleration;
		public static Touch[] touches = new Touch[0];
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Kept in memory for the run only, unlike Unity, which keeps them between runs.
		/// </summary>
		static Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key) { int value; return values.TryGetValue(key, out value) ? value : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
	}

	public static class Application {
		public static string loadedLevelName;
		public static void LoadLevel(string name) { loadedLevelName = name; }
	}

	public static class GUI {
		public static GUISkin skin;
		public static Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));
		// What this frame shows, by style name, and the click the host handed in, in screen pixels.
		public static List<string> shown = new List<string>();
		public static Vector2? click;

		public static void Box(Rect position, string text, string style) { shown.Add(style); }

		public static bool Button(Rect position, string text, string style)
		{
			shown.Add(style);
			Vector3 from = matrix.MultiplyPoint(new Vector3(position.x, position.y, 0));
			Vector3 to = matrix.MultiplyPoint(new Vector3(position.x + position.width, position.y + position.height, 0));
			if(click == null || click.Value.x < from.x || click.Value.x >= to.x || click.Value.y < from.y || click.Value.y >= to.y)
				return false;
			click = null;
			return true;
		}
	}
}
