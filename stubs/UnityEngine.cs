// Stand-in for the Unity engine: what the scripts call, and its frames; Engine.log keeps what is asked.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static List<GameObject> scene = new();
		public static List<string> log = new();

		// Runs each live script's Start once, then its Update; a touch lasts one frame.
		public static void Frame () {
			var live = scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach(var b in live.Where(b => !b.started)) {
				b.started = true;
				Call(b, "Start");
			}
			// Update runs on every script whose object is still in the scene, whatever its enabled
			// flag or activeSelf; Unity skips disabled scripts and inactive objects.
			foreach(var b in live.Where(b => scene.Contains(b.gameObject)))
				Call(b, "Update");
			Input.touches = new Touch[0];
		}

		static void Call (MonoBehaviour b, string method) =>
			b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(b, null);
	}

	public class Object {
		/// <summary>
		/// Only a GameObject leaves the scene, and it leaves at once; given a component, this does
		/// nothing, while Unity also destroys components and waits until the end of the frame.
		/// </summary>
		public static void Destroy (Object o) => Engine.scene.Remove(o as GameObject);
		public static Object FindObjectOfType (Type type) =>
			Engine.scene.SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
	}

	public class GameObject : Object {
		public string name;
		public List<Component> components = new();
		public Animation animation = new();
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name = null) {
			this.name = name;
			Engine.scene.Add(this);
		}

		public void SetActive (bool value) => activeSelf = value;
		public T GetComponent<T> () => components.OfType<T>().FirstOrDefault();
		public static GameObject Find (string name) => Engine.scene.Find(g => g.name == name);

		public T AddComponent<T> () where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Animation animation => gameObject.animation;
	}

	public class Behaviour : Component { public bool enabled = true; }
	public class MonoBehaviour : Behaviour { internal bool started; }
	public class TextMesh : Component { public string text; }
	public class GUIText : Behaviour { public string text; }
	public class Texture2D {}

	public class GUITexture : Behaviour {
		public RectangleF pixelInset;
		public bool HitTest (PointF position) => pixelInset.Contains(position);
	}

	public class Animation {
		public void Play (string clip = "default") => Engine.log.Add("play " + clip);
	}

	public enum TouchPhase { Stationary, Ended }

	public struct Touch {
		public TouchPhase phase;
		public PointF position;
	}

	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static int touchCount => touches.Length;
	}

	public static class Time { public static float timeScale = 1; }

	public static class Mathf { public static int RoundToInt (float f) => (int)Math.Round(f); }

	public static class Handheld {
		public static void StartActivityIndicator () => Engine.log.Add("activity indicator");
	}

	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new();
		public static int GetInt (string key) => prefs.GetValueOrDefault(key) as int? ?? 0;
		public static void SetInt (string key, int value) => prefs[key] = value;
		public static string GetString (string key) => prefs.GetValueOrDefault(key) as string ?? "";
		public static void SetString (string key, string value) => prefs[key] = value;
		public static void Save () {}
		public static void DeleteAll () => prefs.Clear();
	}

	public static class Application {
		public static string loadedLevelName;
		public static Action<string> loader; // builds the named scene; the start sets it

		public static void LoadLevel (string name) {
			Engine.scene.Clear();
			loadedLevelName = name;
			loader(name);
		}

		public static void OpenURL (string url) => Engine.log.Add("open " + url);
	}

	public class LocalUser {
		public void Authenticate (Action<bool> done) {
			Engine.log.Add("sign in");
			done(false);
		}
	}

	public static class Social {
		public static LocalUser localUser = new();

		public static void ReportScore (long score, string board, Action<bool> done) {
			Engine.log.Add("report " + score + " " + board);
			done(false);
		}
	}
}
