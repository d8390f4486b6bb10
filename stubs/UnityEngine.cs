// Stand-in for the Unity engine: only what the game's scripts and the console host use. Nothing is rendered.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class MonoBehaviour {
		public bool enabled = true;
		public GameObject gameObject;

		public T GetComponent<T>() where T : MonoBehaviour {
			return gameObject.GetComponent<T>();
		}
	}

	public class RequireComponent : Attribute {
		public Type m_Type0;

		public RequireComponent(Type requiredComponent){
			m_Type0 = requiredComponent;
		}
	}

	public class Rigidbody {
		public Vector3 velocity;
	}

	public class GameObject {
		public Rigidbody rigidbody = new Rigidbody();
		List<MonoBehaviour> components = new List<MonoBehaviour>();

		public T AddComponent<T>() where T : MonoBehaviour {
			return (T)AddComponent(typeof(T));
		}

		MonoBehaviour AddComponent(Type type){
			// Each required type is added even when the object already has one, while Unity adds a
			// required component only when it is missing.
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				AddComponent(required.m_Type0);
			MonoBehaviour component = (MonoBehaviour)Activator.CreateInstance(type);
			// As Unity's serializer does, every public GUIStyle gets a style.
			foreach (FieldInfo field in type.GetFields())
				if (field.FieldType == typeof(GUIStyle))
					field.SetValue(component, new GUIStyle());
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : MonoBehaviour {
			foreach (MonoBehaviour component in components)
				if (component is T)
					return (T)component;
			return null;
		}

		public void SendMessage(string methodName){
			foreach (MonoBehaviour component in components) {
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				// A message that no component answers is ignored here, while Unity's SendMessage
				// logs an error by default when nothing receives it.
				if (method != null)
					method.Invoke(component, null);
			}
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y){
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude {
			get { return (float)Math.Sqrt(x * x + y * y + z * z); }
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height){
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point){
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString(){
			return string.Format("(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", x, y, width, height);
		}
	}

	public struct Color {
		public float r, g, b, a;
		public static readonly Color green = new Color(0, 1, 0, 1);
		public static readonly Color yellow = new Color(1, 0.92f, 0.016f, 1);
		public static readonly Color red = new Color(1, 0, 0, 1);

		public Color(float r, float g, float b, float a){
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString(){
			return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	public class GUIStyle {
		public int fontSize;
	}

	public class Texture {
	}

	public class Texture2D : Texture {
	}

	public static class Screen {
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Time {
		public static float timeScale = 1;
		// The frame's real length, set by the host.
		public static float unscaledDeltaTime = 1 / 60f;

		/// <summary>
		/// No cap applies here, so one long frame adds its whole length; Unity clamps deltaTime to
		/// Time.maximumDeltaTime.
		/// </summary>
		public static float deltaTime {
			get { return unscaledDeltaTime * timeScale; }
		}
	}

	public static class Mathf {
		public static float Round(float f){
			return (float)Math.Round(f);
		}
	}

	public static class Debug {
		public static void Log(object message){
			Console.WriteLine(message);
		}
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public static class Input {
		// The host sets the frame's key and click; the click is in GUI coordinates.
		public static KeyCode keyDown;
		public static bool mouseDown;
		public static Vector2 mousePosition;

		public static bool GetKeyDown(KeyCode key){
			return key == keyDown;
		}
	}

	public static class GUI {
		// What the frame drew, a line a call; the host prints and clears it.
		public static List<string> drawn = new List<string>();

		public static bool Button(Rect position, string text, GUIStyle style){
			drawn.Add("Button " + text + " " + position);
			return Input.mouseDown && position.Contains(Input.mousePosition);
		}

		public static void Label(Rect position, string text, GUIStyle style){
			drawn.Add("Label " + text + " " + position);
		}

		public static void DrawTexture(Rect position, Texture image){
			drawn.Add("DrawTexture " + position);
		}
	}

	public static class GUIUtility {
		/// <summary>
		/// Only the angle is logged; Unity's call rotates GUI.matrix for later drawing.
		/// </summary>
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint){
			GUI.drawn.Add("RotateAroundPivot " + angle);
		}
	}

	// Kept in memory.
	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static string GetString(string key){
			object value;
			prefs.TryGetValue(key, out value);
			return value as string ?? "";
		}

		public static void SetString(string key, string value){
			prefs[key] = value;
		}

		public static int GetInt(string key, int defaultValue){
			object value;
			return prefs.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static void SetInt(string key, int value){
			prefs[key] = value;
		}

		/// <summary>
		/// Nothing is written out, while Unity's Save writes the prefs to disk.
		/// </summary>
		public static void Save(){
		}

		public static void DeleteAll(){
			prefs.Clear();
		}
	}

	// There are no scenes here: the level asked for is recorded and logged.
	public static class Application {
		public static string loadedLevelName;

		public static void LoadLevel(string name){
			loadedLevelName = name;
			Debug.Log("LoadLevel " + name);
		}
	}
}

namespace UnityEngine.SocialPlatforms {
}

// Stand-in for Unity Ads, with no ad network: Initialize makes one video ad ready.
namespace UnityEngine.Advertisements {

	public static class Advertisement {
		static bool ready;

		public static void Initialize(string gameId, bool testMode){
			ready = true;
		}

		public static bool IsReady(){
			return ready;
		}

		public static void Show(){
			Debug.Log("Unity Ads: video ad shown");
			ready = false;
		}
	}
}
