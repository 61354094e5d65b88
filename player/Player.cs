// The console player: stands where the Unity player stands. It builds the scenes, starts in
// CakeMain, and runs frames for the commands it reads from standard input, one a line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Player
{
	public static void Main()
	{
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Run(line);
	}

	public static void Start()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Register();
		Engine.LoadLevel("CakeMain");
		Engine.Frame();
	}

	public static void Run(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		string rest = string.Join(" ", words.Skip(1));
		try
		{
			switch (words[0])
			{
			case "load":
				Engine.LoadLevel(rest);
				Step();
				break;
			case "send":
				Send(words);
				break;
			case "down":
			case "drag":
			case "up":
				int button = words.Length > 3 && words[3] == "right" ? 1 : 0;
				Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
				Input.held[button] = words[0] != "up";
				Input.pressed[button] = words[0] == "down";
				Input.released[button] = words[0] == "up";
				Step();
				break;
			case "touch":
				Input.touches = new[] { Finger(Number(words[1]), Number(words[2]), Number(words[3]), Number(words[4])) };
				Step();
				break;
			case "pinch":
				float grown = Number(words[1]) / 2, x = Screen.width / 2f, y = Screen.height / 2f;
				Input.touches = new[] { Finger(x - 100, y, -grown, 0), Finger(x + 100, y, grown, 0) };
				Step();
				break;
			case "key":
				Input.key = Enum.Parse<KeyCode>(rest, true);
				Step();
				break;
			case "gui":
				Engine.guiClick = rest;
				Step();
				break;
			case "screen":
				Screen.SetResolution((int)Number(words[1]), (int)Number(words[2]), true);
				break;
			case "wait":
				for (int i = (int)Math.Round(Number(rest) / Time.deltaTime); i > 0 && !Engine.quit; i--)
					Step();
				break;
			case "show":
				foreach (GameObject go in Engine.scene.ToArray())
					if (go.transform.parent == null)
						Show(go, "");
				foreach (string drawn in GUILayout.drawn)
					Engine.Print("GUI " + drawn);
				break;
			case "pixel":
				MyPaintScript paint = GameObject.Find("Canvas").GetComponent<MyPaintScript>();
				Engine.Print(((Texture2D)paint.m_canvasMaterial.mainTexture).GetPixel((int)Number(words[1]), (int)Number(words[2])).ToString());
				break;
			case "quit":
				Engine.quit = true;
				break;
			default:
				Engine.Print("unknown command: " + words[0]);
				break;
			}
		}
		catch (Exception e)
		{
			Engine.Print("cannot run '" + line.Trim() + "': " + e.Message);
		}
	}

	// One frame; a scene that it loads gets its first frame too, as the next one would give it.
	static void Step()
	{
		int loads = Engine.loadCount;
		Engine.Frame();
		if (Engine.loadCount != loads)
			Engine.Frame();
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static Touch Finger(float x, float y, float dx, float dy)
	{
		return new Touch { position = new Vector2(x, y), deltaPosition = new Vector2(dx, dy), phase = TouchPhase.Moved };
	}

	// send OBJECT METHOD [ARG]: the object's name may hold spaces; the argument takes the type of
	// the method's parameter.
	static void Send(string[] words)
	{
		for (int i = words.Length - 1; i > 1; i--)
		{
			GameObject target = GameObject.Find(string.Join(" ", words.Skip(1).Take(i - 1)));
			if (target == null)
				continue;
			string arg = string.Join(" ", words.Skip(i + 1));
			Type type = target.GetComponents<MonoBehaviour>()
				.Select(b => b.GetType().GetMethod(words[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				.Where(m => m != null && m.GetParameters().Length == 1)
				.Select(m => m.GetParameters()[0].ParameterType).FirstOrDefault();
			if (words.Length == i + 1 || type == null)
				target.SendMessage(words[i]);
			else if (type == typeof(GameObject))
				target.SendMessage(words[i], GameObject.Find(arg));
			else
				target.SendMessage(words[i], Convert.ChangeType(arg, type, CultureInfo.InvariantCulture));
			Step();
			return;
		}
		Engine.Print("no active object: " + string.Join(" ", words.Skip(1)));
	}

	static void Show(GameObject go, string indent)
	{
		if (!go.activeSelf)
			return;
		Transform t = go.transform;
		Engine.Print(indent + go.name + " " + t.position
			+ (t.eulerAngles.magnitude > 0.01f ? " rotation " + t.eulerAngles : "")
			+ (Vector3.Distance(t.localScale, Vector3.one) > 0 ? " scale " + t.localScale : ""));
		foreach (Component c in go.GetComponents<Component>())
		{
			string state = State(c);
			if (!string.IsNullOrEmpty(state))
				Engine.Print(indent + "  " + c.GetType().Name + ": " + state);
		}
		for (int i = 0; i < t.childCount; i++)
			Show(t.GetChild(i).gameObject, indent + "  ");
	}

	static string State(Component c)
	{
		switch (c)
		{
		case Renderer r:
			return string.Join(", ", r.sharedMaterials.Select(m => m == null ? "none" : m.name + (m.mainTexture ? " [" + m.mainTexture.name + "]" : "")));
		case UILabel label:
			return "\"" + label.text + "\"";
		case UITexture texture:
			return texture.mainTexture ? texture.mainTexture.name : "none";
		case UIButton button:
			return button.enabled ? "enabled" : "disabled";
		case UIImageButton image:
			return image.normalSprite + ", " + image.pressedSprite + ", " + image.hoverSprite;
		case AudioSource audio:
			return (audio.isPlaying ? "playing" : "silent") + ", volume " + audio.volume;
		case ParticleEmitter particles:
			return "size " + particles.minSize + " to " + particles.maxSize;
		case Vectrosity.Line v:
			return v.line.color + ", width " + v.line.width + ", drawn " + Value(v.line.drawn);
		case MonoBehaviour b when b.GetType().Assembly == typeof(Cake).Assembly:
			IEnumerable<MemberInfo> members = b.GetType().GetFields().Where(f => f.DeclaringType.Assembly == typeof(Cake).Assembly)
				.Concat<MemberInfo>(b.GetType().GetProperties().Where(p => p.DeclaringType.Assembly == typeof(Cake).Assembly));
			return string.Join(", ", members.Select(m => m.Name + " " + Value(m is FieldInfo ? ((FieldInfo)m).GetValue(b) : ((PropertyInfo)m).GetValue(b))));
		default:
			return null;
		}
	}

	// Arrays leave out their trailing empty entries.
	static string Value(object value)
	{
		if (value is string || !(value is IEnumerable))
			return value == null ? "null" : value.ToString();
		List<object> items = ((IEnumerable)value).Cast<object>().ToList();
		while (items.Count > 0 && (items[^1] == null || items[^1].GetType().IsValueType && items[^1].Equals(Activator.CreateInstance(items[^1].GetType()))))
			items.RemoveAt(items.Count - 1);
		return "[" + string.Join(", ", items.Select(Value)) + "]";
	}
}
