// Stand-in for the Unity player (Unity's part, no more): it builds each scene as its root script with its
// public fields wired, runs the frames, passes typed events in, and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player
{
	public const float FRAME = 1f / 30;
	private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

	// Each scene: its root script, and the objects that it holds hidden at first.
	private static readonly Dictionary<string, (Type root, string[] hidden)> Scenes = new Dictionary<string, (Type, string[])>
	{
		["PreTitle"] = (typeof(PreTitleManager), new string[0]),
		["Title"] = (typeof(TitleManager), new[] { "DEBUG_PANEL", "CREDIT_PANEL" }),
		["ColorEdit"] = (typeof(ColorEditManager), new string[0]),
		["Debug"] = (typeof(DebugManager), new string[0]),
		["Breeding"] = (typeof(BreedingManager), new[] { "DUMBBELL", "PENCIL", "BALL", "BOOK", "SHIT",
			"DECO_TV", "DECO_FRIDGE", "DECO_TOILET", "DECO_EXCALIBUR", "DECO_STATUE", "DECO_HOURGLASS" }),
	};

	public static int Main(string[] args)
	{
		Application.persistentDataPath = args.Length > 0 ? args[0]
			: Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "VoxelMonster");
		Directory.CreateDirectory(Application.persistentDataPath);
		Load("PreTitle");
		Console.Write(Show());
		int errors = 0;
		string line;
		while (!Application.Quitted && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			try
			{
				object result = Do(line);
				if (result != null) Console.WriteLine("-> " + result);
			}
			catch (Exception e)
			{
				errors++;
				Console.WriteLine("error: " + e.Message);
			}
			Console.Write(Show());
		}
		return errors == 0 ? 0 : 1;
	}

	public static void Load(string scene)
	{
		FrameLoop.SceneBuilder = name => Build(Scenes[name].root, Scenes[name].root.Name, Scenes[name].hidden);
		SceneManager.LoadScene(scene);
		FrameLoop.Settle();
	}

	// A child object for each public field of a Component or GameObject type, wired, recursively.
	private static GameObject Build(Type type, string name, string[] hidden)
	{
		var children = new List<(FieldInfo field, GameObject child)>();
		if (type == typeof(Button)) children.Add((null, Build(typeof(Text), "Text", hidden)));
		foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (f.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(f.FieldType))
				children.Add((f, Build(f.FieldType, f.Name, hidden)));
		}
		GameObject go = new GameObject(name);
		if (type == typeof(Button)) go.AddComponent<Image>();
		Component script = type == typeof(GameObject) ? null : go.AddComponent(type);
		foreach (var (field, child) in children)
		{
			child.transform.parent = go.transform;
			field?.SetValue(script, field.FieldType == typeof(GameObject) ? child : child.components.Last());
		}
		go.SetActive(!hidden.Contains(name));
		return go;
	}

	public static Component Find(string typeName)
	{
		return FrameLoop.Components(true).FirstOrDefault(c => c.GetType().Name == typeName);
	}

	public static T Find<T>() where T : Component { return (T)Find(typeof(T).Name); }

	// One input line: `Type.Method [argument]`, `wait SECONDS`, `key Escape`, `pause` or `resume`.
	public static object Do(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1].Trim() : null;
		switch (words[0])
		{
			case "":
				return null;
			case "wait":
				for (int i = (int)Math.Round(float.Parse(arg, Inv) / FRAME); i > 0; i--) FrameLoop.Frame(FRAME);
				return null;
			case "key":
				KeyCode key = Enum.Parse<KeyCode>(arg);
				Input.Held.Add(key);
				FrameLoop.Frame(FRAME);
				Input.Held.Remove(key);
				return null;
			case "pause":
			case "resume":
				FrameLoop.Pause(words[0] == "pause");
				return null;
		}
		int dot = words[0].LastIndexOf('.');
		string typeName = words[0].Substring(0, Math.Max(dot, 0));
		Component target = Find(typeName) ?? throw new ArgumentException("no active " + typeName);
		int given = arg == null ? 0 : 1;
		MethodInfo method = target.GetType().GetMethods().FirstOrDefault(m => m.Name == words[0].Substring(dot + 1)
			&& m.GetParameters().Count(p => !p.HasDefaultValue) <= given && given <= m.GetParameters().Length)
			?? throw new ArgumentException("no method " + words[0]);
		object[] args = method.GetParameters().Select((p, i) => i < given ? Convert(arg, p.ParameterType) : p.DefaultValue).ToArray();
		object result = method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		FrameLoop.Settle();
		return result;
	}

	private static object Convert(string arg, Type type)
	{
		if (type == typeof(Color))
		{
			float[] v = arg.Split(',').Select(x => float.Parse(x, Inv)).ToArray();
			return new Color(v[0], v[1], v[2]);
		}
		if (type.IsEnum) return Enum.Parse(type, arg);
		return System.Convert.ChangeType(arg, type, Inv);
	}

	// The screen: the scene, each active object with what it shows, then what sounded, opened or was requested.
	public static string Show()
	{
		StringBuilder sb = new StringBuilder("== " + FrameLoop.SceneName + "\n");
		foreach (GameObject go in FrameLoop.Objects.Where(o => o.transform.parent == null)) Print(sb, go, 0);
		List(sb, "BGM", FrameLoop.Components(true).OfType<AudioSource>().Where(a => a.loop && a.isPlaying).Select(a => a.clip.name).ToList());
		List(sb, "SE", AudioSource.OneShots);
		List(sb, "URL", Application.OpenedURLs);
		List(sb, "Ad", AdMobManager.Instance.Requests);
		return sb.ToString();
	}

	private static void Print(StringBuilder sb, GameObject go, int depth)
	{
		if (!go.activeSelf) return;
		List<string> shown = go.components.Select(Describe).Where(d => d != null).ToList();
		Vector3 pos = go.transform.localPosition;
		if (pos.x != 0 || pos.y != 0 || pos.z != 0) shown.Add("at " + pos);
		sb.Append(' ', depth * 2).Append(go.name).Append(shown.Count > 0 ? ": " + string.Join(", ", shown) : "").Append('\n');
		for (int i = 0; i < go.transform.childCount; i++) Print(sb, go.transform.GetChild(i).gameObject, depth + 1);
	}

	private static string Describe(Component c)
	{
		switch (c)
		{
			case Text t: return "\"" + t.text.Replace("\r\n", "\\n") + "\"";
			case Image i: return "image " + i.color;
			case Camera cam: return "camera " + cam.backgroundColor;
			case Button b: return b.interactable ? "clickable" : "not clickable";
			case uCPf.ColorPicker p: return "picker " + p.color;
		}
		return null;
	}

	private static void List(StringBuilder sb, string label, List<string> items)
	{
		if (items.Count > 0) sb.Append(label).Append(": ").Append(string.Join(", ", items)).Append('\n');
		items.Clear();
	}
}
