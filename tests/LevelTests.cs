/*
 * Drives each level through Play, which feeds text commands to the host and returns what the run
 * printed. Most checks read either that log or the screen listing from a show command. Play.Level
 * enters a level from the menu and lets a few frames pass. TapOn, Shown and Named then pick tap
 * points, numbers and the asked-for animal out of show. Game time advances 0.02 s a frame, so
 * waits are checked against frame-sized windows, and a seed fixes the random choices.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The three levels: the quiz, the market, hunger, the end, and what the level spawns.</summary>
public class LevelTests
{
	[Fact]
	public void LevelStartsWithTheHudItsAnimalsAndTheSchemeThenNamesAnAnimal ()
	{
		// Animal counts per level are 18, 17 and 8. Manager reads the scene that is open, which is
		// always that of the latest Level call.
		foreach ((string level, int animals) in new[] { ("Jungle", 18), ("Wild", 17), ("PreHistoric", 8) })
		{
			Play.Level(level);
			Assert.Equal(animals, Play.Manager().numberOfAnimals);
		}
		// With the Joystick scheme the second pad covers 320x320 at the corner, and its tap point
		// is the centre: 0 + 320/2 = 160. The first pad stays listed but disabled, its Joystick
		// script is off, and so is MyFPS on the player.
		Play play = Play.Level("Wild", "Joystick");
		string screen = play.Run("show");
		Assert.Contains("text currencytext \"Experience: 0\"", screen);
		Assert.DoesNotContain("animalToPickText", screen);
		Assert.Contains("guitexture leftTouchPadControl2GUITexture leftTouchPadControl2GUITexture 0,0 320x320 tap 160 160\n", screen);
		Assert.Contains("guitexture leftTouchPadControl1GUITexture leftTouchPadControl1GUITexture 0,0 984.6x553.8 tap 492 277 (disabled)", screen);
		Assert.Contains("disabled leftTouchPadControl1GUITexture Joystick", screen);
		Assert.Contains("disabled FPS Player MyFPS", screen);
		// No animal is asked for on the opening frames; two seconds on, one of the level's own
		// animals is named.
		play.Run("wait 2");
		Assert.Contains(play.Named(), Play.Manager().animalArray.Select(a => a.name));
	}

	[Fact]
	public void AnyAnimalOfTheLevelCanBeNamed ()
	{
		HashSet<string> named = new HashSet<string>();
		// Forty seeds let the random pick reach all eight PreHistoric animals; the count proves
		// none is ever left out.
		for (int seed = 1; seed <= 40; seed++)
		{
			Play play = Play.Level("PreHistoric", seed: seed);
			play.Run("wait 2");
			named.Add(play.Named());
		}
		Assert.Equal(8, named.Count);
	}

	[Fact]
	public void NamedAnimalGivesExperienceAnotherTakesItAndEachShowsItsCard ()
	{
		Play play = Play.Level("Jungle");
		// A tap before any animal is named must do nothing: no sound, no logged error, and the
		// Tiger's waypoint stays on.
		play.Run("wait 0.4");
		string early = play.Run(play.TapOn("Tiger"), "wait 0.4");
		Assert.DoesNotContain("sound", early);
		Assert.DoesNotContain("error", early);
		Assert.DoesNotContain("disabled Tiger Waypoint", play.Run("show"));
		play.Run("wait 2");
		string named = play.Named();
		// The right tap logs exactly the tap animation and the animal's sound and awards 50 to 99
		// experience. It names the next animal and switches off the named animal's waypoint; the
		// card window waits a second before it shows.
		Assert.Equal("animation " + named + " tap\nsound " + named + "\n", play.Run(play.TapOn(named)));
		float experience = play.Shown("text currencytext \"Experience: ");
		Assert.InRange(experience, 50, 99);
		string screen = play.Run("show");
		Assert.Matches("text animalToPickText \"Congrats! Now Find a \\w+\"", screen);
		Assert.Contains("disabled " + named + " Waypoint", screen);
		Assert.DoesNotContain("gui window", screen);
		screen = play.Run("wait 1", "show");
		Assert.Contains("gui texture " + named + " 85.3,314.7 1113x320", screen);
		// While the card is open, tapping another animal plays no sound. Elephant and Tiger swap
		// so that the tap never lands on the named one.
		string other = named == "Elephant" ? "Tiger" : "Elephant";
		Assert.DoesNotContain("sound", play.Run(play.TapOn(other)));
		// Closing the card takes effect within one frame and leaves the waypoint on again. A wrong
		// tap then sounds, costs 50 to 99 experience and says Wrong.
		play.Run(play.TapOn("cancelButtonPicture"), "wait 0.02");
		screen = play.Run("show");
		Assert.DoesNotContain("gui window", screen);
		Assert.DoesNotContain("disabled " + named + " Waypoint", screen);
		other = play.Named() == "Elephant" ? "Tiger" : "Elephant";
		Assert.Contains("sound " + other, play.Run(play.TapOn(other)));
		Assert.InRange(experience - play.Shown("text currencytext \"Experience: "), 50, 99);
		Assert.Matches("text animalToPickText \"Wrong! Now Find a \\w+\"", play.Run("show"));
	}

	[Fact]
	public void MarketSellsFoodForEnoughExperienceAndFoodFeedsAnAnimal ()
	{
		Play play = Play.Level("PreHistoric");
		play.Run("wait 2");
		// The market hides both HUD texts, opens the Shop and hides the back button.
		Assert.Equal("off currencytext\noff animalToPickText\non Shop\n", play.Run(play.TapOn("Market")));
		Assert.DoesNotContain("backButtonPicture", play.Run("show"));
		foreach (string food in new[] { "Grass", "Corn", "Cereal", "Vitamin" })
			Assert.Equal("spawn NotEnough(Clone)\n", play.Run("send _Controller " + food));
		// Each popup goes a second after its spawn: none is gone at 0.9 s, and all four are gone
		// by 1.0 s.
		Assert.DoesNotContain("destroy", play.Run("wait 0.9"));
		Assert.Equal(4, Regex.Matches(play.Run("wait 0.1"), "destroy NotEnough\\(Clone\\)").Count);
		Assert.Equal("on animalToPickText\non currencytext\noff Shop\n", play.Run("send _Controller Back"));
		Assert.Contains("backButtonPicture", play.Run("show"));
		play.Run(play.TapOn(play.Named()));
		Assert.Matches("text animalToPickText \"Congrats! Now Find a \\w+\"", play.Run("show"));
		// Earn at least 1000 experience by answering right, waiting a second for the card and
		// closing it each round.
		while (play.Shown("text currencytext \"Experience: ") < 1000)
		{
			play.Run(play.TapOn(play.Named()), "wait 1");
			play.Run(play.TapOn("cancelButtonPicture"), "wait 0.2");
		}
		// The long wait lets hunger fall below full so that each feed can show a rise; the bounds
		// below still clamp at 100.
		play.Run("wait 1200");
		foreach ((string food, int amount) in new[] { ("Grass", 10), ("Corn", 20), ("Cereal", 50), ("Vitamin", 100) })
		{
			// Buying closes the Shop at once and restores the HUD. Animation lines from the
			// animals are stripped so the log compares exactly. A second Market tap while food is
			// held does nothing.
			Assert.EndsWith("on Shop\non animalToPickText\non currencytext\noff Shop\n", Regex.Replace(play.Run(play.TapOn("Market"), "send _Controller " + food, "wait 0.2"), "animation .*\n", ""));
			Assert.Equal("", Regex.Replace(play.Run(play.TapOn("Market")), "animation .*\n", ""));
			Assert.Matches("text foodTextMesh \"You are holding [^\"]*\\(" + amount + " Hunger\\)\"", play.Run("show"));
			float x = play.Shown("collider Mammoth Animal at ("), hunger = Hunger(play, x);
			play.Run(play.TapOn("Mammoth"));
			// Feeding the Mammoth raises its hunger by the food's amount, one point either way,
			// never past 100. For example, 45 + 20 allows 64 to 66.
			Assert.InRange(Hunger(play, x), System.Math.Min(hunger + amount - 1, 100), System.Math.Min(hunger + amount + 1, 100));
		}
		// After feeding, the quiz still works: the right animal opens the card with its cancel
		// button.
		play.Run("wait 0.2", play.TapOn(play.Named()));
		Assert.Contains("gui button cancelButtonPicture", play.Run("wait 1", "show"));
	}

	/// <summary>The hunger that shows by the animal at x in the second row, with the player beside it.</summary>
	static float Hunger (Play play, float x)
	{
		// Puts the player at the animal's x, truncated to an int, and y 22, so that the hunger
		// label shows.
		play.Run("move FPS Player " + (int) x + " 22 0");
		return play.Shown("label \"Hunger: ");
	}

	[Fact]
	public void BackButtonAndBackKeyLeaveTheLevelAndTheSettingsIconRemembersIt ()
	{
		// The back button at 67,653 and the Escape key both leave for the menu. The settings icon
		// opens Settings, and Escape there reloads the level that was open.
		Assert.Contains("load LevelSelection\n", Play.Level("Wild").Run("tap 67 653"));
		Assert.Contains("load LevelSelection\n", Play.Level("Wild").Run("key Escape"));
		Play play = Play.Level("PreHistoric");
		Assert.Contains("load Settings\n", play.Run("tap 1212 653"));
		Assert.StartsWith("load PreHistoric\n", play.Run("key Escape"));
	}

	[Fact]
	public void HungerFallsShowsNearThePlayerAndAtZeroTheAnimalDies ()
	{
		Play play = Play.Level("PreHistoric");
		// Hunger starts full and is down to 80–90 after 200 s.
		Assert.Equal(100, Hunger(play, play.Shown("collider Mammoth Animal at (")));
		play.Run("wait 200");
		Assert.InRange(Hunger(play, play.Shown("collider Mammoth Animal at (")), 80, 90);
		// Far from the animals, no hunger label shows.
		play.Run("move FPS Player 0 -54 0");
		Assert.DoesNotContain("Hunger", play.Run("show"));
		string log = play.Run("wait 1000");
		// Step one frame at a time until some animal's death animation plays, then read its name
		// from that log line.
		while (!log.Contains(" die\n"))
			log = play.Run("wait 0.02");
		string dead = Regex.Match(log, "animation (\\w+) die").Groups[1].Value;
		// The dead animal's waypoint goes off at once, and a death message follows within two
		// seconds. Two seconds more switch the animal off. The manager's count then stands at 8
		// minus the animals switched off in that window, and the dead animal's collider leaves the
		// listing.
		Assert.Contains("disabled " + dead + " Waypoint", play.Run("show"));
		Assert.Contains("text animalDiedText \"A " + dead + " has died!!\"", play.Run("wait 2", "show"));
		log = play.Run("wait 2");
		Assert.Contains("off " + dead + "\n", log);
		Assert.Equal(8 - Regex.Matches(log, "off \\w+\n").Count, Play.Manager().numberOfAnimals);
		Assert.DoesNotContain("collider " + dead + " ", play.Run("show"));
	}

	[Fact]
	public void LevelEndsOnceWhenNoAnimalIsLeftAndRestartReloadsIt ()
	{
		Play play = Play.Level("PreHistoric");
		// By 1400 s every animal has starved. All eight are switched off before the end message,
		// which shows only once. Restart reloads the level, and the message does not return within
		// a second.
		string log = play.Run("wait 1400");
		Assert.Equal(0, Play.Manager().numberOfAnimals);
		Assert.Single(Regex.Matches(log, "on EndMessage"));
		Assert.Equal(8, Regex.Matches(log.Substring(0, log.IndexOf("on EndMessage")), "off \\w+\n").Count);
		Assert.StartsWith("load PreHistoric\n", play.Run("send _Controller Restart"));
		Assert.DoesNotContain("EndMessage", play.Run("wait 1"));
	}

	[Fact]
	public void ObjectsPrefabSpawnsOnceAndItsChildrenComeOnASecondLater ()
	{
		Play play = Play.Level("Jungle");
		// The Objects prefab spawns within three frames. After 0.98 s more of silence its three
		// children come on within two frames, in order, and ObjDisable turns them off. Five
		// further seconds bring no second spawn.
		Assert.Contains("spawn Objects(Clone)\n", play.Run("wait 0.06"));
		Assert.DoesNotContain("Object", play.Run("wait 0.98"));
		Assert.Contains("on Object1\non Object2\non Object3\n", play.Run("wait 0.04"));
		Assert.Contains("off Object1\noff Object2\noff Object3\n", play.Run("send Objects(Clone) ObjDisable"));
		Assert.DoesNotContain("spawn", play.Run("wait 5"));
	}
}
