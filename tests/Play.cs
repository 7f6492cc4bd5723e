using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine stand-in is one set of statics, as Unity is one process: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example as a player does: its commands in, what it prints out.</summary>
class Play
{
	readonly StringWriter output = new StringWriter();
	readonly Host host;

	public Play (int seed = 1)
	{
		host = new Host(output, "--seed", seed.ToString());
	}

	/// <summary>All that the run has printed.</summary>
	public string Log => output.ToString();

	/// <summary>Runs the commands and gives what they printed.</summary>
	public string Run (params string[] commands)
	{
		int start = output.GetStringBuilder().Length;
		foreach (string command in commands)
			host.Execute(command);
		return output.ToString().Substring(start);
	}

	/// <summary>From the menu into a level, a few frames in: Jungle and Wild through Settings and the
	/// scheme's button; PreHistoric straight, once the test itself has set the pro version as paid.</summary>
	public static Play Level (string level, string scheme = "Default", int seed = 1)
	{
		Play play = new Play(seed);
		if (level == "PreHistoric")
		{
			PlayerPrefs.SetInt("Dino", 1);
			play.Run("tap 1000 360", "wait 0.2");
		}
		else
			play.Run("tap " + (level == "Jungle" ? 280 : 640) + " 360", "wait 0.2", "send _Controller " + scheme, "wait 0.2");
		return play;
	}

	/// <summary>The tap command for a collider, button or GUI texture that show lists under the name.</summary>
	public string TapOn (string name)
	{
		return Regex.Match(Run("show"), "(collider|button|guitexture) " + Regex.Escape(name) + " [^\n]*(tap -?\\d+ -?\\d+)").Groups[2].Value;
	}

	/// <summary>A number that show lists after the text.</summary>
	public float Shown (string before)
	{
		return float.Parse(Regex.Match(Run("show"), Regex.Escape(before) + "(-?[\\d.]+)").Groups[1].Value);
	}

	/// <summary>The animal that the level asks for.</summary>
	public string Named ()
	{
		return Regex.Match(Run("show"), "text animalToPickText \"[^\"]*Find (the|a) (\\w+)\"").Groups[2].Value;
	}

	public static MainLevels_Manager Manager ()
	{
		return (MainLevels_Manager) GameObject.Find("_Controller").GetComponent(typeof(MainLevels_Manager));
	}
}
