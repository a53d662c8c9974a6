// Stands in for the Unity engine: only the members that the game's scripts, the example and the
// tests call. A scene is the list of GameObjects made since the last Application.LoadLevel.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Component {
		public GameObject gameObject { get; internal set; }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component {
	}

	public class GameObject {
		internal static readonly List<GameObject> scene = new List<GameObject> ();
		readonly List<Component> components = new List<Component> ();

		public string name;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name) {
			this.name = name;
			scene.Add (this);
		}

		public static GameObject Find (string name) {
			return scene.FirstOrDefault (o => o.activeSelf && o.name == name);
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public Component AddComponent (Type type) {
			var component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof (T));
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		// Returns whether a script of this object has the method.
		public bool SendMessage (string methodName) {
			// Unlike Unity, where SendMessage returns nothing and logs an error when no script has
			// the method, this stub returns whether any script received the message, and it does
			// not skip inactive objects.
			bool received = false;
			foreach (var script in components.OfType<MonoBehaviour> ()) {
				var method = script.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
				if (method != null && method.DeclaringType.IsSubclassOf (typeof (MonoBehaviour))) {
					method.Invoke (script, null);
					received = true;
				}
			}
			return received;
		}
	}

	public class Camera : Component {
		public static Camera main {
			get { return GameObject.scene.FirstOrDefault (o => o.tag == "MainCamera")?.GetComponent<Camera> (); }
		}
	}

	public class AudioSource : Component {
		public void Play () {
			Console.WriteLine (gameObject.name + ": AudioSource plays");
		}
	}

	public class Sprite {
		public string name;
	}

	public enum KeyCode {
		None = 0,
		Escape = 27
	}

	public static class Input {
		// The key that the host pressed for this frame.
		public static KeyCode keyDown;

		public static bool GetKeyDown (KeyCode key) {
			return key == keyDown;
		}
	}

	public static class Random {
		public static int Range (int min, int max) {
			return System.Random.Shared.Next (min, max);
		}
	}

	public static class Application {
		public static int loadedLevel { get; private set; }

		public static void LoadLevel (int index) {
			// Unlike Unity, which loads the new scene's objects at the end of the frame, this stub
			// sets the index at once and only empties the object list.
			loadedLevel = index;
			GameObject.scene.Clear ();
		}
	}

	// Keeps its keys in the text file that PLAYERPREFS names, one key=value a line, read again
	// whenever PLAYERPREFS names another file; without PLAYERPREFS they stay in memory.
	public static class PlayerPrefs {
		static Dictionary<string, string> prefs;
		static string path;

		static Dictionary<string, string> keys {
			get {
				string named = Environment.GetEnvironmentVariable ("PLAYERPREFS");
				if (prefs == null || named != path) {
					path = named;
					prefs = new Dictionary<string, string> ();
					if (path != null && File.Exists (path)) {
						foreach (string line in File.ReadAllLines (path)) {
							int equals = line.IndexOf ('=');
							if (equals > 0)
								prefs [line.Substring (0, equals)] = line.Substring (equals + 1);
						}
					}
				}
				return prefs;
			}
		}

		public static int GetInt (string key) {
			return keys.TryGetValue (key, out string value) && int.TryParse (value, out int number) ? number : 0;
		}

		public static string GetString (string key) {
			return keys.TryGetValue (key, out string value) ? value : "";
		}

		public static void SetInt (string key, int value) {
			keys [key] = "" + value;
		}

		public static void Save () {
			var saved = keys;
			if (path != null)
				File.WriteAllLines (path, saved.Select (p => p.Key + "=" + p.Value));
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
	}

	public class Image : Component {
		public Sprite sprite;
	}

	public class Slider : Component {
		public float value;
	}
}
