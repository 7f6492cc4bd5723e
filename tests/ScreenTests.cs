/*
 * Checks the menu, loading, settings and unlock screens through Play, matching the exact log lines
 * that a tap, key or sent message produces, along with the show listing. Each test starts a fresh
 * run at the menu, and taps are screen pixels with y up on a 1280x720 screen. Picture reaches into
 * the live scene for a GUITexture, because the log never prints its enabled flag.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The menu, loading, controls and pro-unlock screens.</summary>
public class ScreenTests
{
	/// <summary>
	/// GameObject.Find skips inactive objects, so this works only while the object is on. Callers
	/// therefore take the texture before a tap that leaves the scene and keep the reference.
	/// </summary>
	static GUITexture Picture (string name)
	{
		return (GUITexture) GameObject.Find(name).GetComponent(typeof(GUITexture));
	}

	[Fact]
	public void MenuLaysOutTheLevelButtonsAndFillsTheScreen ()
	{
		// Each texture's tap point is its centre: 120 + 320/2 = 280 and 200 + 320/2 = 360.
		string screen = new Play().Run("show");
		Assert.Contains("guitexture button1_guiTexture jungleButtonPicture 120,200 320x320 tap 280 360\n", screen);
		Assert.Contains("guitexture button2_guiTexture preHistoricButtonPicture 480,200 320x320 tap 640 360\n", screen);
		Assert.Contains("guitexture button3_guiTexture oceanButtonPicture 840,200 320x320 tap 1000 360\n", screen);
		Assert.Contains("guitexture background_GUITexture background_GUITexture 0,0 1280x720", screen);
		Assert.Contains("guitexture backgroundImage backgroundImage 0,0 1280x720", screen);
		Assert.Contains("guitexture loadingScreen loadingScreen 0,0 1280x720 tap 640 360 (disabled)", screen);
		// Gui buttons list their rect from the top, so the tap y is flipped. For example, 603.9 +
		// 72/2 ≈ 640 from the top gives 720 − 640 = 80, and 365.7 + 232.7/2 ≈ 482.
		Assert.Contains("gui button transparentButton 365.7,603.9 232.7x72 tap 482 80\n", screen);
		Assert.Contains("gui button transparentButton 598.4,603.9 320x72 tap 758 80\n", screen);
	}

	[Fact]
	public void FreeLevelsGoThroughLoadingToSettingsAndAreRemembered ()
	{
		foreach ((string tap, string level) in new[] { ("tap 280 360", "Jungle"), ("tap 640 360", "Wild") })
		{
			Play play = new Play();
			// A free level hides Quit, plays the click sound and goes through Loading to Settings
			// within ten frames. Escape in Settings then opens the level just chosen.
			Assert.Equal("off Quit\nsound _Controller\nload Loading\nload Settings\n", play.Run(tap, "wait 0.2"));
			Assert.StartsWith("load " + level + "\n", play.Run("key Escape"));
		}
		Play menu = new Play();
		// The loading screen is switched on during the tap's own frame, and is read through the
		// reference kept from before the Loading scene replaced the menu.
		GUITexture loadingScreen = Picture("loadingScreen");
		menu.Run("tap 280 360");
		Assert.True(loadingScreen.enabled);
	}

	[Fact]
	public void LockedLevelOpensTheUnlockScreenUntilTheProVersionIsPaid ()
	{
		// Without the saved flag, the third button ends on the unlock screen. With the flag set
		// after the Play is made, the same tap reaches PreHistoric.
		Assert.EndsWith("load Loading\nload UnlockDinosaurs\n", new Play().Run("tap 1000 360", "wait 0.2"));
		Play paid = new Play();
		PlayerPrefs.SetInt("Dino", 1);
		Assert.Contains("load Loading\nload PreHistoric\n", paid.Run("tap 1000 360", "wait 0.2"));
	}

	[Fact]
	public void AboutPopupBlocksTheMenuButtonsUntilClosed ()
	{
		Play play = new Play();
		// While About is open, every menu tap and the frames after it print nothing. Close hides
		// it, and the level buttons work again.
		Assert.Equal("on About\n", play.Run("tap 482 80"));
		Assert.Equal("", play.Run("tap 280 360", "tap 1000 360", "tap 482 80", "tap 758 80", "wait 0.2"));
		Assert.Equal("off About\n", play.Run("send _Controller Close"));
		Assert.Contains("load Loading", play.Run("tap 280 360"));
	}

	[Fact]
	public void PrivacyButtonAndLogoOpenTheirPages ()
	{
		Play play = new Play();
		// The privacy button and the logo message each log one url line and nothing else.
		Assert.Equal("url https://www.studio.example/privacy-policy\n", play.Run("tap 758 80"));
		Assert.Equal("url https://www.studio.example/\n", play.Run("send _Controller Dorsavel"));
	}

	[Fact]
	public void BackKeyQuitsAndQuitButtonQuitsOnlyWithThePopupClosed ()
	{
		Play play = new Play();
		// Escape and the Quit message each log quit, and the run goes on; with About open, the
		// message is ignored.
		Assert.Equal("quit\n", play.Run("key Escape"));
		Assert.Equal("quit\n", play.Run("send _Controller Quit"));
		play.Run("tap 482 80");
		Assert.Equal("", play.Run("send _Controller Quit"));
	}

	[Fact]
	public void LoadingShowsAFactAndEachStageOfTheLoad ()
	{
		Play play = new Play();
		play.Run("tap 280 360");
		// The Loading scene shows a fact numbered 1 to 25 and one more full-bar stage each frame,
		// from 0 to 5; Settings loads on the seventh frame.
		for (int stage = 0; stage < 6; stage++)
		{
			string screen = play.Run("wait 0.02", "show");
			Assert.Matches("text textFact \"Animal fact ([1-9]|1[0-9]|2[0-5])\"", screen);
			Assert.Matches("gui texture progressBarEmpty 320,536 640x72 .*\ngui texture progressBarFull" + stage + " 320,536 640x72", screen);
		}
		Assert.Equal("load Settings\n", play.Run("wait 0.02"));
	}

	[Fact]
	public void ControlButtonsChooseTheSchemeOfTheRememberedLevel ()
	{
		// Each control button enables its own movement script on the player and disables the
		// other. The loading screen, off in Settings, comes on with the press, and Wild loads
		// within ten frames.
		foreach ((string button, string on, string off) in new[] { ("Default", "MyFPS", "FirstPersonControl"), ("Joystick", "FirstPersonControl", "MyFPS") })
		{
			Play play = new Play();
			play.Run("tap 640 360", "wait 0.2");
			GUITexture loadingScreen = Picture("loadingScreen");
			Assert.False(loadingScreen.enabled);
			Assert.Equal("load Loading\n", play.Run("send _Controller " + button));
			Assert.True(loadingScreen.enabled);
			Assert.Contains("load Wild\n", play.Run("wait 0.2"));
			string screen = play.Run("show");
			Assert.Contains("disabled FPS Player " + off, screen);
			Assert.DoesNotContain("disabled FPS Player " + on, screen);
		}
	}

	[Fact]
	public void SettingsBackButtonReturnsToTheMenuAndBackKeyOpensTheLevel ()
	{
		Play play = new Play();
		play.Run("tap 280 360", "wait 0.2");
		// The Settings back button at 86,655 clicks, goes through Loading and returns to the menu;
		// Escape then opens whichever level was chosen next.
		Assert.Equal("sound _Controller\nload Loading\nload LevelSelection\n", play.Run("tap 86 655", "wait 0.2"));
		play.Run("tap 280 360", "wait 0.2");
		Assert.StartsWith("load Jungle\n", play.Run("key Escape"));
	}

	[Fact]
	public void ProButtonAsksOncePerTapAndNothingUnlocks ()
	{
		Play play = new Play();
		play.Run("tap 1000 360", "wait 0.2");
		// Each accepted pro tap logs one unpaid purchase request. A tap 0.3 s later is ignored,
		// while one 0.5 s after the first is taken. Afterwards the level is still locked.
		Assert.Equal("purchase YOUR_PRO_PRODUCT_ID: unpaid\n", play.Run("tap 640 307"));
		Assert.Equal("", play.Run("wait 0.3", "tap 640 307"));
		Assert.Equal("purchase YOUR_PRO_PRODUCT_ID: unpaid\n", play.Run("wait 0.2", "tap 640 307"));
		Assert.EndsWith("load UnlockDinosaurs\n", play.Run("key Escape", "tap 1000 360", "wait 0.2"));
	}

	[Fact]
	public void UnlockBackButtonAndBackKeyOpenTheMenu ()
	{
		Play play = new Play();
		play.Run("tap 1000 360", "wait 0.2");
		// From the unlock screen, both the back button and Escape load the menu directly, without
		// the Loading scene.
		Assert.Equal("load LevelSelection\n", play.Run("tap 67 653"));
		play.Run("tap 1000 360", "wait 0.2");
		Assert.Equal("load LevelSelection\n", play.Run("key Escape"));
	}
}
