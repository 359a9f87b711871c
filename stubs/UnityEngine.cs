// A plain stand-in for the Unity engine, which is not here: only the members the game's scripts call,
// and the engine's own part of running a scene (Engine below). Nothing is drawn, played or loaded.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object is false and equal to null.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return a ? ReferenceEquals(a, b) : !b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static T FindObjectOfType<T>() where T : Object
		{
			// Unlike Unity, this also finds components on inactive objects and disabled
			// components.
			return Engine.scene.SelectMany(g => g.components).OfType<T>().FirstOrDefault();
		}

		// There are no scene loads here, so every object is kept already.
		public static void DontDestroyOnLoad(Object target) { }
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public bool activeSelf = true;
		public Transform transform;

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			Engine.scene.Add(this);
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component
		{
			T component = (T)Activator.CreateInstance(typeof(T), true);
			component.gameObject = this;
			components.Add(component);
			Engine.Send(component, "Awake");
			return component;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public void SendMessage(string methodName)
		{
			foreach (Component component in components.ToArray())
				Engine.Send(component, methodName);
		}

		/// <summary>
		/// Only sets the flag, unlike Unity, which also sends OnDisable or OnEnable to the
		/// components.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			// Only disabling sends a message here; Unity also sends OnEnable when enabling.
			set
			{
				bool was = isEnabled;
				isEnabled = value;
				if (was && !value)
					Engine.Send(this, "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public static void print(object message) { Debug.Log(message); }
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)Activator.CreateInstance(typeof(T), true); }
	}

	public class Transform : Component
	{
		public Quaternion rotation = Quaternion.identity;
		public void Rotate(float x, float y, float z) { rotation = rotation * Quaternion.Euler(x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);

		// Degrees about z, then x, then y, as Unity turns them.
		public static Quaternion Euler(float x, float y, float z) { return Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z); }

		static Quaternion Axis(float ax, float ay, float az, float degrees)
		{
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public override string ToString() { return string.Format("({0:F3}, {1:F3}, {2:F3}, {3:F3})", x, y, z, w); }
	}

	public struct Vector2
	{
		public float x, y;
		public static readonly Vector2 zero = new Vector2();
	}

	public class Texture2D : Object { }

	public class AudioSource : Behaviour
	{
		bool paused;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; paused = false; }
		public void Pause() { paused |= isPlaying; isPlaying = false; }
		public void UnPause() { isPlaying |= paused; paused = false; }
	}

	public enum CursorMode { Auto }

	public static class Cursor
	{
		// The cursor the engine would show now.
		public static Texture2D current;
		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { current = texture; }
	}

	public static class Application
	{
		public static bool isMobilePlatform;
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Mathf
	{
		public static int Clamp(int value, int min, int max) { return Math.Max(min, Math.Min(max, value)); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponentAttribute : Attribute
	{
		public RequireComponentAttribute(Type requiredComponent) { }
	}

	// The engine's own part: the scene's objects, its frames and the messages it sends by name.
	public static class Engine
	{
		internal static List<GameObject> scene = new List<GameObject>();

		// One frame: Start once for each component not started yet, then Update, on the enabled components of active objects.
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			foreach (MonoBehaviour behaviour in Running().Where(b => !b.started))
			{
				behaviour.started = true;
				Send(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in Running().Where(b => b.started))
				Send(behaviour, "Update");
		}

		static List<MonoBehaviour> Running()
		{
			return scene.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
		}

		// Empties the scene, destroying its objects as Unity does: disabled first, then equal to null.
		public static void Clear()
		{
			foreach (GameObject gameObject in scene)
			{
				foreach (Component component in gameObject.components)
				{
					if (component is Behaviour)
						((Behaviour)component).enabled = false;
					component.destroyed = true;
				}
				gameObject.destroyed = true;
			}
			scene.Clear();
			Cursor.current = null;
		}

		// A message is a method found by name, private ones and those of base classes too.
		internal static void Send(Component component, string message)
		{
			for (Type type = component.GetType(); type != null; type = type.BaseType)
			{
				MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (method != null)
				{
					method.Invoke(component, null);
					return;
				}
			}
		}
	}
}
