/*
 * Each test starts a level with Play.Level and drives it with text commands such as "wait", "move"
 * and "show". It then checks the returned log or screen dump with substring and regex matches.
 * Some tests also read numbers back through Play.Shown or look up scene objects directly.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>Routes, zones, lightning, fog and the right pad.</summary>
public class WorldTests
{
	[Fact]
	public void AnimalWalksToEachWaypointInTurnAndWaitsThere ()
	{
		Play play = Play.Level("PreHistoric");
		List<float> xs = new List<float>();
		string log = "";
		// 300 steps of 0.1 s sample the animal's x position over thirty seconds of play.
		for (int i = 0; i < 300; i++)
		{
			log += play.Run("wait 0.1");
			xs.Add(play.Shown("collider Tyrannosaurus Animal at ("));
		}
		// The three indices mark reaching x ≥ -75, then turning back to x ≤ -85, then returning to
		// x ≥ -75, each searched after the previous one.
		int first = xs.FindIndex(x => x >= -75), second = xs.FindIndex(first + 1, x => x <= -85), third = xs.FindIndex(second + 1, x => x >= -75);
		Assert.True(first >= 0 && second > first && third > second);
		// Three equal samples in a row between the first two turns mean the animal stood still for
		// at least 0.2 s.
		Assert.Contains(true, Enumerable.Range(first, second - first).Select(i => xs[i] == xs[i + 1] && xs[i + 1] == xs[i + 2]));
		Assert.Matches("(animation Tyrannosaurus idle\n(.*\n)*animation Tyrannosaurus walk\n(.*\n)*){3}", log);
	}

	[Fact]
	public void ZonesShowTheirPartsAndHideWhatThePlayerStandsIn ()
	{
		Play play = Play.Level("PreHistoric");
		for (int part = 1; part <= 4; part++)
		{
			// For parts 1 to 4 the player stands at x = -86, -72, -58 and -44.
			Assert.Contains("on AnimalPart" + part + "\n", play.Run("move FPS Player " + (-100 + 14 * part) + " -54 0"));
			Assert.Contains("off AnimalPart" + part + "\n", play.Run("move FPS Player 0 -54 0"));
		}
		Assert.Contains("off Tree\noff TreeTop\n", play.Run("move FPS Player 44 -54 0", "wait 0.02"));
		Assert.DoesNotContain("Tree", play.Run("move FPS Player 0 -54 0"));
		Assert.DoesNotContain("TreeOn", play.Run("move FPS Player 58 -54 0", "wait 0.02"));
		Assert.Contains("on TreeOnTop\n", play.Run("move FPS Player 0 -54 0"));
		// The Mammoth's x is truncated to an int so it can be written into the move command.
		int x = (int) play.Shown("collider Mammoth Animal at (");
		Assert.Contains("off Mammoth Group\n", play.Run("move FPS Player " + x + " 12 0", "wait 0.02"));
		Assert.Contains("on Mammoth Group\n", play.Run("move FPS Player 0 -54 0"));
	}

	[Fact]
	public void BoltReachesTheGroundWithSparksLightsAndGlowThenThunderFollows ()
	{
		Play play = Play.Level("Wild");
		Assert.Equal(42, ((Thunderbolt) GameObject.Find("Thunderbolt").GetComponent(typeof(Thunderbolt))).dis);
		string screen = play.Run("show");
		// Group 1 is the bolt's point count, group 2 its end y and group 3 its particle count.
		Match bolt = Regex.Match(screen, "line Thunderbolt at \\(150.0, 40.0, 0.0\\): (\\d+) points to \\([^,]+, (-[\\d.]+), [^)]+\\), width 4, colour \\(0.8, 0.8, 1, 1\\)\nparticles Thunderbolt (\\d+)\n");
		Assert.InRange(float.Parse(bolt.Groups[2].Value), -45.5, -42);
		Assert.Equal(bolt.Groups[1].Value, bolt.Groups[3].Value);
		MatchCollection sparks = Regex.Matches(screen, "line Spark\\(Clone\\) [^\n]*: (\\d+) points [^\n]*, width 0.25, colour \\(0.8, 0.8, 1, 1\\)\nparticles Spark\\(Clone\\) (\\d+)\n");
		Assert.NotEmpty(sparks);
		Assert.Equal(Regex.Matches(play.Log, "spawn Spark\\(Clone\\)").Count, sparks.Count);
		// Each spark has one particle fewer than it has points.
		Assert.All(sparks, s => Assert.Equal(int.Parse(s.Groups[1].Value) - 1, int.Parse(s.Groups[2].Value)));
		Assert.InRange(Regex.Matches(screen, "light LightningLight\\(Clone\\) [^\n]* colour \\(0.8, 0.8, 1, 1\\)\n").Count, 1, 2);
		Assert.DoesNotContain("sound", play.Run("wait 0.4"));
		// Together with the 0.4 s wait, this places the thunder sound between 0.4 and 0.46 s.
		string log = play.Run("wait 0.06");
		Assert.Contains("sound ThunderSound(Clone)\n", log);
		Assert.Contains("destroy Thunderbolt\n", log);
		Assert.DoesNotContain("Spark", play.Run("show"));
		Assert.Contains("destroy ThunderSound(Clone)\n", play.Run("wait 6"));
	}

	[Fact]
	public void UnderwaterSetsTheFogOfThePrehistoricLevel ()
	{
		Assert.Contains("fog colour (0, 0.4, 0.7, 0.6) density 0.04 skybox skybox\n", Play.Level("PreHistoric").Run("show"));
		Assert.DoesNotContain("fog", Play.Level("Jungle").Run("show"));
	}

	[Fact]
	public void RightPadIsASquareOneSeventhOfTheScreenWide ()
	{
		// The tap x of 1007 is 916 plus half of 182, the pad's horizontal centre.
		Assert.Contains("guitexture rightPad rightPad 916,91 182x182 tap 1007 182\n", Play.Level("Jungle", "Joystick").Run("show"));
	}
}
