// The start: does the host's part for the game's scripts in the engine stand-in. It builds the
// scenes they load, opens LevelSelection, then runs frames and plays the player's commands:
//   tap X Y              one finger touches screen pixel X, Y (y up) for one frame
//   key NAME             presses a key for one frame (Escape is the phone's back button)
//   wait SECONDS         runs frames for that much game time
//   send OBJECT METHOD   sends a message to the object's scripts, as the scene's 2D Toolkit buttons do
//   move OBJECT X Y Z    places an object, as the player's own walking would
//   show                 lists what is on the screen, with every place to tap
// Options: --width, --height (default 1280x720), --dpi (default 0), --seed.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public class Host
{
	readonly TextWriter output;

	public Host (TextWriter output, params string[] args)
	{
		this.output = output;
		int seed = Environment.TickCount;
		Screen.width = 1280;
		Screen.height = 720;
		Screen.dpi = 0;
		for (int i = 0; i < args.Length; i += 2)
		{
			int value = int.Parse(args[i + 1]);
			switch (args[i])
			{
				case "--width": Screen.width = value; break;
				case "--height": Screen.height = value; break;
				case "--dpi": Screen.dpi = value; break;
				case "--seed": seed = value; break;
				default: throw new ArgumentException("unknown option " + args[i]);
			}
		}
		Runtime.output = output;
		Runtime.Reset(seed);
		Scenes.Register();
		Runtime.Load("LevelSelection");
		Runtime.Frame();
	}

	public static void Main (string[] args)
	{
		Host host = new Host(Console.Out, args);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			try
			{
				host.Execute(line);
			}
			catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
			{
				Console.WriteLine("error: " + e.Message);
			}
		}
	}

	public void Execute (string line)
	{
		string[] words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		switch (words[0])
		{
			case "tap":
				Runtime.Tap(Number(words[1]), Number(words[2]));
				break;
			case "key":
				Runtime.Press(Enum.Parse<KeyCode>(words[1]));
				break;
			case "wait":
				for (long frames = (long) Math.Round(Number(words[1]) / 0.02); frames > 0; frames--)
					Runtime.Frame();
				break;
			case "send":
				Runtime.SendMessage(Object(words, 1), words[words.Length - 1]);
				Runtime.Frame();
				break;
			case "move":
				Object(words, 3).transform.position = new Vector3(Number(words[words.Length - 3]), Number(words[words.Length - 2]), Number(words[words.Length - 1]));
				Runtime.Frame();
				break;
			case "show":
				Show();
				break;
			default:
				throw new ArgumentException("unknown command " + words[0]);
		}
	}

	static float Number (string word) => float.Parse(word, CultureInfo.InvariantCulture);

	/// <summary>The active object named by the words between the command and its last arguments.</summary>
	static GameObject Object (string[] words, int arguments)
	{
		string name = string.Join(" ", words.Skip(1).Take(words.Length - 1 - arguments));
		return GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);
	}

	static string Tap (float x, float y) => string.Format(CultureInfo.InvariantCulture, "tap {0:0} {1:0}", x, y);

	/// <summary>GUI rects run down from the top; taps run up from the bottom.</summary>
	static string Tap (Rect gui) => Tap(gui.x + gui.width / 2, Screen.height - gui.y - gui.height / 2);

	void Show ()
	{
		Camera camera = Camera.main;
		output.WriteLine("scene {0} at {1:0.00} s", Application.loadedLevelName, Runtime.time);
		foreach (var drawn in GUI.drawn)
			output.WriteLine("gui {0} {1} {2}", drawn.Value, drawn.Key, Tap(drawn.Key));
		foreach (GameObject o in Runtime.objects.Where(o => o.active))
		{
			foreach (Component c in o.GetComponents(typeof(Component)))
			{
				if (c is GUITexture picture)
				{
					Rect r = picture.screenRect;
					output.WriteLine("guitexture {0} {1} {2} {3}{4}", o.name, picture.texture?.name, r, Tap(r.x + r.width / 2, r.y + r.height / 2), picture.enabled ? "" : " (disabled)");
				}
				else if (c is Behaviour behaviour && !behaviour.enabled)
					output.WriteLine("disabled {0} {1}", o.name, c.GetType().Name);
				if (c is tk2dTextMesh text && text.committed != "")
					output.WriteLine("text {0} \"{1}\"", o.name, text.committed);
				if (c is Collider collider && camera)
				{
					Vector3 p = camera.WorldToScreenPoint(o.transform.position);
					output.WriteLine("{0} {1} {2} at {3} {4}", collider.isTrigger ? "trigger" : "collider", o.name, o.tag, o.transform.position, Tap(p.x, p.y));
				}
				if (c is LineRenderer line && line.positions.Length > 0)
					output.WriteLine("line {0} at {1}: {2} points to {3}, width {4}, colour {5}", o.name, o.transform.position, line.positions.Length, line.positions.Last(), line.startWidth, line.startColor);
				if (c is ParticleEmitter emitter && emitter.particles.Length > 0)
					output.WriteLine("particles {0} {1}", o.name, emitter.particles.Length);
				if (c is Light light)
					output.WriteLine("light {0} at {1} colour {2}", o.name, o.transform.position, light.color);
			}
		}
		if (RenderSettings.fog)
			output.WriteLine("fog colour {0} density {1} skybox {2}", RenderSettings.fogColor, RenderSettings.fogDensity, RenderSettings.skybox?.name);
	}
}
