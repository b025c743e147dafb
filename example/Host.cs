/*
 * Plays the game's scenes without the engine: Load asks Scenes.Build for a fresh object list, and
 * Frame walks its behaviours each frame. Each frame sends Start once, then Update, then OnGUI, and
 * afterwards clears the one-frame input, drops destroyed objects and switches the level if one was
 * asked for. Command turns a typed line into input changes and frames, and returns the GUI calls
 * recorded in the last frame. Most of the shared state sits in static fields of the engine
 * classes, so the constructor resets screen size, frame time, the quit flag and held buttons
 * before its first frame.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The engine's part: loads a scene, runs its frames (Start, Update, OnGUI) and takes the typed
/// commands; Application.LoadLevel switches the scene after the frame, Quit ends the run.
/// </summary>
public class Host {
	
	/// <summary>
	/// Objects in the order Scenes added them; Frame messages behaviours in this order, object by
	/// object and component by component.
	/// </summary>
	public List<GameObject> scene;
	public string level;
	public bool quit;
	/// <summary>
	/// Cleared on every load, so each behaviour of a new scene gets Start in its first frame and
	/// never again.
	/// </summary>
	readonly HashSet<Component> started = new HashSet<Component>();
	static readonly CultureInfo inv = CultureInfo.InvariantCulture;
	
	public Host (string level) {
		Screen.width = 800;
		Screen.height = 600;
		// At 60 frames a second, "wait 1.3" runs 78 frames and so covers 1.3 seconds of game time.
		Time.deltaTime = 1f / 60;
		Application.quit = false;
		Input.buttons.Clear();
		Load(level);
		Frame();
	}
	
	void Load (string name) {
		// LoadLevel(0) arrives as the name "0", which means the menu; other digits are looked up
		// as they are, find no scene and throw.
		level = name == "0" ? "menu" : name;
		scene = Scenes.Build(level);
		if (scene == null) {
			throw new ArgumentException("no scene " + name + "; the scenes are menu, Settings, game and game2");
		}
		started.Clear();
		Debug.Log("load " + level);
	}
	
	public GameObject Find (string name) {
		GameObject found = scene.FirstOrDefault(gameObject => gameObject.name == name);
		if (found == null) {
			throw new ArgumentException("no object " + name);
		}
		return found;
	}
	
	// Unity messages are private methods, found by name.
	static void Send (Component component, string message) {
		MethodInfo method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		// A type without the method is skipped, so every component can be sent every message.
		if (method != null) {
			method.Invoke(component, null);
		}
	}
	
	public void Frame () {
		// A snapshot taken once: components added during the frame wait for the next one, and
		// objects destroyed during it still get its remaining messages.
		List<MonoBehaviour> behaviours = scene.SelectMany(gameObject => gameObject.components).OfType<MonoBehaviour>().ToList();
		foreach (MonoBehaviour behaviour in behaviours) {
			if (started.Add(behaviour)) {
				Send(behaviour, "Start");
			}
		}
		foreach (MonoBehaviour behaviour in behaviours) {
			Send(behaviour, "Update");
		}
		GUI.drawn.Clear();
		foreach (MonoBehaviour behaviour in behaviours) {
			// Reset before each behaviour so one script's colour, such as a fade alpha, doesn't
			// carry into the next script's drawing.
			GUI.color = new Color(1, 1, 1);
			GUI.skin = null;
			Send(behaviour, "OnGUI");
		}
		// Cleared after OnGUI so a click or key counts in one frame only; held buttons in
		// Input.buttons stay until released.
		GUI.click = null;
		Input.keysDown.Clear();
		Input.buttonsDown.Clear();
		foreach (Object gone in Object.toDestroy) {
			// A destroyed component casts to null here and removes nothing.
			scene.Remove(gone as GameObject);
		}
		Object.toDestroy.Clear();
		quit = Application.quit;
		// The switch waits until the whole frame has run, so every behaviour of the old scene
		// finishes that frame first.
		if (Application.levelToLoad != null) {
			Load(Application.levelToLoad);
			Application.levelToLoad = null;
		}
	}
	
	// Runs one typed command and returns the last frame's screen, or what `show` asked for.
	public string Command (string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return "";
		}
		try {
			switch (words[0]) {
				case "wait":
					// Seconds times 60, rounded: "wait 0.017" is one frame, and "wait 0" runs none
					// and just returns the last frame's calls; a quit stops the loop early.
					for (int frames = (int)Math.Round(float.Parse(words[1], inv) * 60); frames > 0 && !quit; frames--) {
						Frame();
					}
					break;
				case "click":
					GUI.click = new float[] { float.Parse(words[1], inv), float.Parse(words[2], inv) };
					Frame();
					break;
				case "key":
					Input.keysDown.Add(Enum.Parse<KeyCode>(words[1]));
					Frame();
					break;
				case "hold":
					// GetButtonDown is set only when the button was not held already; no frame
					// runs, so the press reaches the scripts in the next one.
					if (Input.buttons.Add(words[1])) {
						Input.buttonsDown.Add(words[1]);
					}
					break;
				case "release":
					Input.buttons.Remove(words[1]);
					break;
				case "enter":
				case "exit":
					// Trigger messages go to every component of the object at once, outside any
					// frame; ToList copies the list first.
					foreach (Component component in Find(words[1]).components.ToList()) {
						Send(component, words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit");
					}
					break;
				case "set":
					Set(Find(words[1]), words[2], words.Skip(3).ToArray());
					break;
				case "show":
					return Show(words.Length > 1 ? Find(words[1]) : null);
				default:
					return "unknown command " + words[0] + "\n";
			}
		} catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException) {
			return e.Message + "\n";
		}
		// Commands that run no frame, such as hold or set, return the previous frame's calls
		// again.
		return string.Concat(GUI.drawn.Select(call => call + "\n"));
	}
	
	static void Set (GameObject gameObject, string member, string[] value) {
		foreach (Component component in gameObject.components) {
			FieldInfo field = component.GetType().GetField(member);
			PropertyInfo property = component.GetType().GetProperty(member);
			Type type = field != null ? field.FieldType : property != null ? property.PropertyType : null;
			if (type != null) {
				// A Vector3 takes three numbers, as in "set Player velocity 0 0 3"; any other type
				// converts the first word, so "false" sets a bool.
				object parsed = type == typeof(Vector3)
					? new Vector3(float.Parse(value[0], inv), float.Parse(value[1], inv), float.Parse(value[2], inv))
					: Convert.ChangeType(value[0], type, inv);
				if (field != null) {
					field.SetValue(component, parsed);
				} else {
					property.SetValue(component, parsed);
				}
				return;
			}
		}
		throw new ArgumentException(gameObject.name + " has no " + member);
	}
	
	string Show (GameObject gameObject) {
		// Without a name: the object names, the ambient light and the cursor flags.
		if (gameObject == null) {
			return "objects: " + string.Join(" ", scene.Select(o => o.name)) + "\nambientLight " + RenderSettings.ambientLight
				+ "\nlockCursor " + Screen.lockCursor + ", showCursor " + Screen.showCursor + "\n";
		}
		return string.Concat(gameObject.components.Select(component => component.GetType().Name + ": " + Members(component, true) + "\n"));
	}
	
	// Public fields and properties, and one level into plain classes such as CharacterMotor.movement.
	static string Members (object target, bool deeper) {
		IEnumerable<MemberInfo> members = target.GetType().GetFields().Cast<MemberInfo>().Concat(target.GetType().GetProperties())
			.Where(member => member.DeclaringType != typeof(Object) && member.DeclaringType != typeof(Component));
		return string.Join(", ", members.Select(member => member.Name + "=" + Text(member is FieldInfo field ? field.GetValue(target) : ((PropertyInfo)member).GetValue(target), deeper)));
	}
	
	static string Text (object value, bool deeper) {
		// Links to other components print as their object's name, and arrays flatten one level.
		if (value is Component component) {
			return component.gameObject.name;
		}
		if (value is Object unityObject) {
			return unityObject.name;
		}
		if (value is Array array) {
			return "[" + string.Join(" ", array.Cast<object>().Select(item => Text(item, false))) + "]";
		}
		// Plain class objects open once: inside them deeper is false, so a class within prints
		// through ToString.
		if (deeper && value != null && value.GetType().IsClass && !(value is string)) {
			return "{" + Members(value, false) + "}";
		}
		// Convert.ToString gives an empty string for null.
		return Convert.ToString(value, inv);
	}
}
