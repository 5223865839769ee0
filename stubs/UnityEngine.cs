// Stand-in for the Unity engine, which no registry serves: only the members that the menu scene
// calls, enough to run it outside Unity. GUI draws as lines of text, PlayerPrefs live in a file in
// the working directory, and PlayOneShot prints the clip's name in place of the sound device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
	}

	public class Component : Object {
		public GameObject gameObject;
	}

	public class MonoBehaviour : Component {
	}

	public class Texture : Object {
	}

	public class GUISkin : Object {
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("PlayOneShot " + clip.name);
		}
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
	}

	public class Transform {
		public Vector3 position;
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public class GameObject : Object {
		public bool activeSelf = true;
		public Transform transform = new Transform();
		List<Component> components = new List<Component>();

		public GameObject(string name) { this.name = name; }

		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		// Calls the method, public or private, on every script of this object that has it.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in components) {
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				if (method != null)
					method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public static class PlayerPrefs {
		const string path = "PlayerPrefs.txt";
		static Dictionary<string, int> prefs;

		static Dictionary<string, int> Prefs {
			get {
				if (prefs == null)
					prefs = File.Exists(path) ? File.ReadAllLines(path).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1])) : new Dictionary<string, int>();
				return prefs;
			}
		}

		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static int GetInt(string key) { int value; Prefs.TryGetValue(key, out value); return value; }
		public static void SetInt(string key, int value) { Prefs[key] = value; }
		public static void Save() { File.WriteAllLines(path, Prefs.Select(pair => pair.Key + "=" + pair.Value)); }

		public static void DeleteAll()
		{
			prefs = new Dictionary<string, int>();
			File.Delete(path);
		}
	}

	public static class GUI {
		public static GUISkin skin;
		// The host's mouse click for this frame, if any.
		public static Vector2? click;

		static void Draw(string kind, Rect position, string what)
		{
			Console.WriteLine("{0} {1},{2},{3},{4} {5}", kind, (int)position.x, (int)position.y, (int)position.width, (int)position.height, what);
		}

		public static bool Button(Rect position, string text)
		{
			Draw("Button", position, (skin.name + " " + text).TrimEnd());
			return click.HasValue && position.Contains(click.Value);
		}

		public static void Label(Rect position, string text) { Draw("Label", position, text); }
		public static void DrawTexture(Rect position, Texture image) { Draw("DrawTexture", position, image.name); }
	}

	public static class Screen {
		public static int width = 1024, height = 768;
	}

	public static class Random {
		static System.Random random = new System.Random();

		// The upper bound is excluded, as with Unity's int overload.
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}
}
