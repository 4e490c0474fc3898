// A plain stand-in for the Unity engine, which can't run here: the members that src/, the
// example host and the tests call, and the frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
	public class Object
	{
		public static void Destroy(GameObject obj) => PlayerLoop.destroyed.Add(obj);

		/// <summary>
		/// This stub copies only the original's components, shallowly, and not its child objects,
		/// unlike Unity, which clones the whole hierarchy.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var copy = new GameObject(original.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var c in original.components)
			{
				var clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string name;
		public Transform transform = new();
		public bool activeSelf = true;
		internal List<Component> components = new();

		public GameObject(string name, bool inScene = true)
		{
			this.name = name;
			if (inScene)
				PlayerLoop.scene.Add(this);
		}

		/// <summary>
		/// This stub also finds inactive objects, unlike Unity, whose GameObject.Find returns only
		/// active ones.
		/// </summary>
		public static GameObject Find(string name) => PlayerLoop.scene.Find(g => g.name == name);
		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class Transform
	{
		public Transform parent;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 eulerAngles
		{
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value.x, value.y, value.z);
		}

		public void Translate(float x, float y, float z) => position = position + rotation * new Vector3(x, y, z);
		public void Rotate(float x, float y, float z) => rotation = rotation * Quaternion.Euler(x, y, z);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
		public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
	}

	public struct Quaternion
	{
		N.Quaternion q;
		Quaternion(N.Quaternion q) { this.q = q; }

		public static Quaternion identity => new Quaternion(N.Quaternion.Identity);
		public static Quaternion Inverse(Quaternion r) => new Quaternion(N.Quaternion.Inverse(r.q));
		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);
		public static Vector3 operator *(Quaternion r, Vector3 v) => N.Vector3.Transform(v, r.q);

		public static Quaternion Euler(float x, float y, float z) => new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Radian, x * Radian, z * Radian));

		public static Quaternion LookRotation(Vector3 forward, Vector3 up)
		{
			var f = N.Vector3.Normalize(forward);
			var r = N.Vector3.Cross(up, f);
			if (r.LengthSquared() < 1e-10f)
				r = N.Vector3.Cross(MathF.Abs(f.Y) < 0.9f ? N.Vector3.UnitY : N.Vector3.UnitZ, f);
			r = N.Vector3.Normalize(r);
			var u = N.Vector3.Cross(f, r);
			return new Quaternion(N.Quaternion.CreateFromRotationMatrix(
				new N.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
		}

		public Vector3 eulerAngles
		{
			get
			{
				Vector3 f = this * Vector3.forward, r = this * new Vector3(1, 0, 0), u = this * new Vector3(0, 1, 0);
				return new Vector3(Degrees(MathF.Asin(Math.Clamp(-f.y, -1, 1))), Degrees(MathF.Atan2(f.x, f.z)), Degrees(MathF.Atan2(r.y, u.y)));
			}
		}

		const float Radian = MathF.PI / 180;
		static float Degrees(float radians) => (radians / Radian % 360 + 360) % 360;
	}

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);
	}

	// Set by the host for one frame.
	public static class Input
	{
		public static HashSet<string> keys = new(), lastKeys = new();
		public static Dictionary<string, float> axes = new();
		public static Vector3 mousePosition = new Vector3(400, 300, 0);

		public static bool GetKey(string name) => keys.Contains(name);
		public static bool GetKeyDown(string name) => keys.Contains(name) && !lastKeys.Contains(name);
		public static bool GetKeyUp(string name) => !keys.Contains(name) && lastKeys.Contains(name);
		/// <summary>
		/// Unknown axes give 0 here, unlike Unity, which throws for an axis that is not set up.
		/// </summary>
		public static float GetAxis(string name) => axes.GetValueOrDefault(name);
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	// An orthographic camera on an 800 x 600 screen.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		/// <summary>
		/// Any Camera counts here, and having none throws, unlike Unity, which needs the MainCamera
		/// tag and gives null when there is none.
		/// </summary>
		public static Camera main => PlayerLoop.scene.Select(g => g.GetComponent<Camera>()).First(c => c != null);

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			var c = transform.position;
			float k = orthographicSize / 300;
			return new Vector3(c.x + (p.x - 400) * k, c.y + (p.y - 300) * k, c.z + p.z);
		}
	}

	public class Animator : Behaviour
	{
		Dictionary<string, object> parameters = new();

		public void SetFloat(string name, float value) => parameters[name] = value;
		public void SetBool(string name, bool value) => parameters[name] = value;
		public float GetFloat(string name) => (float)parameters.GetValueOrDefault(name, 0f);
		public bool GetBool(string name) => (bool)parameters.GetValueOrDefault(name, false);
	}

	// One frame a call.
	public static class PlayerLoop
	{
		public static List<GameObject> scene = new();
		internal static HashSet<GameObject> destroyed = new();

		public static void Frame()
		{
			var now = scene.ToList();
			Run(now, "Start");
			if (Time.timeScale > 0)
				Run(now, "FixedUpdate");
			Run(now, "Update");
			scene.RemoveAll(destroyed.Contains);
			destroyed.Clear();
			Input.lastKeys = Input.keys;
			Input.keys = new();
			Input.axes.Clear();
		}

		static void Run(List<GameObject> objects, string method)
		{
			foreach (var b in objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
				if (b.gameObject.activeSelf && b.enabled && b.started == (method != "Start"))
				{
					b.started = true;
					b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, null);
				}
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}
