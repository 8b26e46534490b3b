// Stand-in for the Unity engine and for the Android device with its Java plugin: only the members
// that the scripts call. What the engine would decide (platform, language, keys, clicks, screen
// size) the host that runs the scripts sets. The Java plugin is not written: each call that would
// cross to Java is written as one line, CLASS.METHOD(arg1, arg2, ...).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum RuntimePlatform { Android, LinuxPlayer }

	public enum SystemLanguage { English, Russian, Ukrainian, Belarusian, Bulgarian }

	public enum KeyCode { Escape, Home, Menu }

	public class MonoBehaviour
	{
		public GameObject gameObject { get; internal set; }
	}

	public class GameObject
	{
		public static readonly List<GameObject> live = new List<GameObject>();

		public string name;
		public bool activeSelf = true;
		readonly List<MonoBehaviour> components = new List<MonoBehaviour>();

		public GameObject(string name)
		{
			this.name = name;
			live.Add(this);
		}

		public static GameObject Find(string name)
		{
			return live.Find(o => o.activeSelf && o.name == name);
		}

		public T AddComponent<T>() where T : MonoBehaviour
		{
			return (T)AddComponent(typeof(T));
		}

		public MonoBehaviour AddComponent(Type type)
		{
			MonoBehaviour component = (MonoBehaviour)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (activeSelf)
				call(component, "OnEnable", null);
			return component;
		}

		public void SetActiveRecursively(bool state)
		{
			if (state == activeSelf)
				return;
			activeSelf = state;
			SendMessage(state ? "OnEnable" : "OnDisable");
		}

		/// <summary>
		/// Calls the method, public or private, on each component that has it.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour component in components.ToArray())
				call(component, methodName, value);
		}

		static void call(MonoBehaviour component, string methodName, object value)
		{
			MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (method != null)
				method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	public static class Application
	{
		public static RuntimePlatform platform;
		public static SystemLanguage systemLanguage;
		public static bool quitAsked;
		public static string levelAsked;

		public static void Quit()
		{
			quitAsked = true;
		}

		public static void LoadLevel(string name)
		{
			levelAsked = name;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Input
	{
		public static KeyCode? held;

		public static bool GetKey(KeyCode key)
		{
			return held == key;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString()
		{
			return "(x:" + x + ", y:" + y + ", width:" + width + ", height:" + height + ")";
		}
	}

	public static class GUI
	{
		public static readonly List<KeyValuePair<string, Rect>> drawn = new List<KeyValuePair<string, Rect>>();
		public static float? clickX, clickY;

		public static bool Button(Rect position, string text)
		{
			drawn.Add(new KeyValuePair<string, Rect>(text, position));
			return clickX >= position.x && clickX <= position.x + position.width
				&& clickY >= position.y && clickY <= position.y + position.height;
		}
	}

	public static class Screen
	{
		public static int width = 1000, height = 600;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public class AndroidJavaObject : IDisposable
	{
		readonly string className;

		public AndroidJavaObject(string className)
		{
			this.className = className;
		}

		public void Call(string methodName, params object[] args)
		{
			Console.WriteLine(className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}

		/// <summary>
		/// The returned handle stands for the Java object that the method returned, of this class.
		/// </summary>
		public T CallStatic<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return (T)(object)new AndroidJavaObject(className);
		}

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
