// Stand-in of the Unity engine's player services: Application, Screen, Time, Debug, Input, Event,
// GUILayout, Resources, WaitForSeconds and the small types the scripts name. The host sets the
// input of each frame and reads what was drawn.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public enum SystemLanguage { English, Korean }

	public static class Application
	{
		public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "cakeplayer", "sdcard", "Android", "data", "cake", "files");

		public static SystemLanguage systemLanguage
		{
			// Any language other than Korean reads as English here, while Unity reports each
			// supported language.
			get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ko" ? SystemLanguage.Korean : SystemLanguage.English; }
		}

		public static void LoadLevel(string name) { Engine.RequestLevel(name); }
		public static void Quit() { Engine.quit = true; }
		public static void OpenURL(string url) { Engine.Print("open: " + url); }

		// The renderer is not rebuilt: a blank image of the screen's size is written.
		public static void CaptureScreenshot(string filename)
		{
			string path = Path.GetFullPath(Path.Combine(persistentDataPath, filename));
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllBytes(path, Png.Encode(new Texture2D(Screen.width, Screen.height)));
			Engine.Print("screenshot: " + path);
		}
	}

	public static class Screen
	{
		public static int width = 800, height = 480;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			// The fullscreen argument is ignored and the size changes at once; Unity applies the
			// change when the frame ends.
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Time
	{
		public static float deltaTime = 0.02f, time;
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print(Convert.ToString(message, CultureInfo.InvariantCulture)); }
	}

	public enum KeyCode { None, Backspace, PageUp, PageDown }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		public static KeyCode key;
		public static readonly bool[] held = new bool[3], pressed = new bool[3], released = new bool[3];

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetMouseButton(int button) { return held[button]; }
		public static bool GetMouseButtonDown(int button) { return pressed[button]; }
		public static bool GetMouseButtonUp(int button) { return released[button]; }
		/// <summary>
		/// Only the one key the host set counts as held, while Unity reports every key that is
		/// down.
		/// </summary>
		public static bool GetKey(KeyCode code) { return key == code; }

		internal static void EndFrame()
		{
			Array.Clear(pressed);
			Array.Clear(released);
			touches = new Touch[0];
			key = KeyCode.None;
		}
	}

	public enum EventType { MouseDown, MouseUp, Repaint, Used }

	public class Event
	{
		public static readonly Event current = new Event();
		public EventType type;
	}

	public static class GUILayout
	{
		public static readonly List<string> drawn = new List<string>();

		public static void Label(string text) { drawn.Add("label: " + text); }
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }

		public static bool Button(string text)
		{
			drawn.Add("button: " + text);
			return Engine.guiClick == text;
		}
	}

	// Assets the host registered, else a blank placeholder of the type asked for.
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			return Load(path, typeof(GameObject));
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			Object asset;
			if (!assets.TryGetValue(path, out asset))
			{
				string name = path.Substring(path.LastIndexOf('/') + 1);
				if (systemTypeInstance == typeof(GameObject))
					asset = Engine.Placeholder(name);
				else if (systemTypeInstance == typeof(Material))
					asset = new Material((Shader)null);
				else if (systemTypeInstance == typeof(Shader))
					asset = new Shader();
				else
					asset = new Texture2D(4, 4);
				asset.name = name;
				assets[path] = asset;
			}
			return asset;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	public class TouchScreenKeyboard
	{
		public static bool hideInput;
	}
}
