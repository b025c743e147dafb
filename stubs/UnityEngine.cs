// Stand-in for the Unity 4 engine, which can't run here: only the members that the game's scripts,
// the example host and the tests call. The public statics marked "host" are what the host drives.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public string name;
		// host: objects destroyed during this frame, removed after it
		public static readonly List<Object> toDestroy = new List<Object>();

		public static void Destroy (Object obj) {
			// Only queues the object; the host takes queued GameObjects out of the scene after the
			// frame, and a destroyed component stays on its object, unlike Unity, which removes
			// it.
			toDestroy.Add(obj);
		}
	}

	public class GameObject : Object {
		public readonly List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform>();
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class MonoBehaviour : Component {}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion localRotation;
	}

	public class Renderer : Component {
		public bool enabled = true;
		// The engine sets this from the camera; the host's `set` does here.
		public bool isVisible = true;
	}

	public class ParticleRenderer : Renderer {}

	public class Light : Component {
		public float intensity;
	}

	public class Terrain : Component {
		public float detailObjectDistance;
	}

	public class CharacterController : Component {
		public Vector3 velocity;
		public bool isGrounded;
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public float volume = 1;

		public void Play () {
			// Only logs "sound <object>: <clip>" for the tests to count; unlike Unity, no sound
			// plays.
			Debug.Log("sound " + gameObject.name + ": " + (clip == null ? "" : clip.name));
		}
	}

	public class AudioClip : Object {}
	public class Texture : Object {}
	public class GUISkin : Object {}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		// A negative maxDistanceDelta moves away from the target.
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 way = new Vector3(target.x - current.x, target.y - current.y, target.z - current.z);
			float distance = way.magnitude;
			if (distance <= maxDistanceDelta || distance == 0) {
				return target;
			}
			float part = maxDistanceDelta / distance;
			return new Vector3(current.x + way.x * part, current.y + way.y * part, current.z + way.z * part);
		}

		public override string ToString () {
			return string.Format(CultureInfo.InvariantCulture, "({0:0.00} {1:0.00} {2:0.00})", x, y, z);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public override string ToString () {
			return string.Format(CultureInfo.InvariantCulture, "({0:0.00} {1:0.00} {2:0.00} {3:0.00})", x, y, z, w);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b) {
			this.r = r;
			this.g = g;
			this.b = b;
			a = 1;
		}

		public override string ToString () {
			return string.Format(CultureInfo.InvariantCulture, "({0:0.00} {1:0.00} {2:0.00} {3:0.00})", r, g, b, a);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public enum ScaleMode { StretchToFill }

	public static class GUI {
		public static Color color = new Color(1, 1, 1);
		public static GUISkin skin;
		// host: the point clicked in this frame (null for none) and every call that drew in it
		public static float[] click;
		public static readonly List<string> drawn = new List<string>();

		static bool Clicked (Rect position) {
			return click != null && click[0] >= position.x && click[0] < position.x + position.width
				&& click[1] >= position.y && click[1] < position.y + position.height;
		}

		static void Draw (string kind, string text, Rect position) {
			drawn.Add(string.Format(CultureInfo.InvariantCulture, "{0} \"{1}\" {2:0.00} ({3} {4} {5} {6})",
				kind, text, color.a, position.x, position.y, position.width, position.height));
		}

		/// <summary>
		/// Label and the other GUI calls only record a line with the current alpha; unlike Unity,
		/// nothing is drawn.
		/// </summary>
		public static void Label (Rect position, string text) {
			Draw("Label", text, position);
		}

		public static bool Button (Rect position, string text) {
			Draw("Button", text, position);
			return Clicked(position);
		}

		public static void DrawTexture (Rect position, Texture image) {
			Draw("Texture", image.name, position);
		}

		/// <summary>
		/// Scale mode and alpha blending are ignored here, unlike Unity, which uses both when
		/// drawing.
		/// </summary>
		public static void DrawTexture (Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) {
			DrawTexture(position, image);
		}

		public static float HorizontalSlider (Rect position, float value, float leftValue, float rightValue) {
			if (Clicked(position)) {
				value = leftValue + (click[0] - position.x) / position.width * (rightValue - leftValue);
			}
			Draw("Slider", value.ToString(CultureInfo.InvariantCulture), position);
			return value;
		}
	}

	public static class Screen {
		public static int width;
		public static int height;
		public static bool lockCursor;
		public static bool showCursor;
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class RenderSettings {
		public static Color ambientLight;
	}

	public static class Application {
		// host: the level asked for in this frame (null for none), loaded after it
		public static string levelToLoad;
		public static bool quit;

		public static void LoadLevel (string name) {
			levelToLoad = name;
		}

		public static void LoadLevel (int index) {
			// The index only becomes a name, which the host turns into the menu for 0, unlike
			// Unity, which loads the scene at that build index.
			LoadLevel(index.ToString());
		}

		public static void Quit () {
			quit = true;
			Debug.Log("quit");
		}
	}

	public enum KeyCode { Escape }

	public static class Input {
		// host: keys and virtual buttons down in this frame only, and virtual buttons held until released
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static readonly HashSet<string> buttonsDown = new HashSet<string>();
		public static readonly HashSet<string> buttons = new HashSet<string>();

		public static bool GetKeyDown (KeyCode key) {
			return keysDown.Contains(key);
		}

		public static bool GetButton (string buttonName) {
			return buttons.Contains(buttonName);
		}

		public static bool GetButtonDown (string buttonName) {
			return buttonsDown.Contains(buttonName);
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		public static int Range (int min, int max) {
			return random.Next(min, max);
		}
	}

	public static class Debug {
		// host: every message so far, each printed as it comes
		public static readonly List<string> log = new List<string>();

		public static void Log (object message) {
			log.Add(message.ToString());
			Console.WriteLine(message);
		}
	}

	// Kept in a text file in the working folder, one "key=value" a line, so that the values last
	// from one start to the next.
	public static class PlayerPrefs {
		const string file = "playerprefs.txt";

		static Dictionary<string, string> Read () {
			Dictionary<string, string> values = new Dictionary<string, string>();
			if (File.Exists(file)) {
				foreach (string line in File.ReadAllLines(file)) {
					int split = line.IndexOf('=');
					values[line.Substring(0, split)] = line.Substring(split + 1);
				}
			}
			return values;
		}

		static void Write (string key, object value) {
			Dictionary<string, string> values = Read();
			values[key] = Convert.ToString(value, CultureInfo.InvariantCulture);
			File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
		}

		static string Get (string key) {
			string value;
			return Read().TryGetValue(key, out value) ? value : "0";
		}

		public static float GetFloat (string key) {
			return float.Parse(Get(key), CultureInfo.InvariantCulture);
		}

		public static void SetFloat (string key, float value) {
			Write(key, value);
		}

		public static int GetInt (string key) {
			return int.Parse(Get(key), CultureInfo.InvariantCulture);
		}

		public static void SetInt (string key, int value) {
			Write(key, value);
		}

		public static void DeleteAll () {
			File.Delete(file);
		}
	}
}
