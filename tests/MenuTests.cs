/*
 * Drives the menu of the FallDown level through Host commands and checks what it shows, the button
 * colours, the ad flag, time scale and the ball's position.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests {

	[Fact]
	public void OpensOnItsMenuWithAdsOnAndTheBallStill () {
		Game.Start ();
		Host.Do ("wait 20");
		Assert.Contains ("texts: Play | Records | Quit |", Host.Show ());
		Assert.True (GameObject.Find ("MenuBackground").renderer.enabled);
		Assert.True (AdvertisementHandler.adsEnabled);
		// The ball is still at its starting height of 3 after 20 frames, so it does not fall while
		// the menu is up.
		Assert.Equal (3f, Game.Ball.position.y);
	}

	[Fact]
	public void PointingPaintsTheButtonInThePlatformColourAndTheOthersWhite () {
		Game.Start ();
		Host.Do ("point Quit");
		Assert.Equal (PlatformManager.instance.currentPlatformColor, Game.Paint ("ButtonQuit"));
		Assert.Equal (Color.white, Game.Paint ("ButtonPlay"));
		Host.Do ("point Records");
		Assert.Equal (PlatformManager.instance.currentPlatformColor, Game.Paint ("ButtonRecord"));
		Assert.Equal (Color.white, Game.Paint ("ButtonQuit"));
		Host.Do ("point Play");
		Assert.Equal (PlatformManager.instance.currentPlatformColor, Game.Paint ("ButtonPlay"));
		Assert.Equal (Color.white, Game.Paint ("ButtonRecord"));
	}

	[Fact]
	public void PlayHidesTheMenuTurnsAdsOffAndLetsTheBallFall () {
		Game.Start ();
		Host.Do ("click Play");
		Assert.Null (GameObject.Find ("Buttons"));
		Assert.False (GameObject.Find ("MenuBackground").renderer.enabled);
		Assert.False (AdvertisementHandler.adsEnabled);
		Assert.Equal (1, Time.timeScale);
		Host.Do ("wait 2");
		Assert.True (Game.Ball.position.y < 3);
	}

	[Fact]
	public void EscapeFreezesTheGameUnderTheMenuAndResumeCarriesOn () {
		Game.Start ();
		Host.Do ("click Play");
		Host.Do ("tilt 0.1 0");
		Host.Do ("wait 10");
		Host.Do ("press Escape");
		Renderer bg = GameObject.Find ("MenuBackground").renderer;
		Color c = PlatformManager.instance.currentPlatformColor;
		Assert.Contains ("texts: Resume | Records | Quit |", Host.Show ());
		Assert.True (bg.enabled);
		// The pause background takes the current platform colour at alpha 0.8.
		Assert.Equal (new Color (c.r, c.g, c.b, 0.8f), bg.material.color);
		Assert.Equal (0, Time.timeScale);
		float x = Game.Ball.position.x;
		Host.Do ("wait 10");
		// With Time.timeScale at 0, ten frames leave the ball where it was.
		Assert.Equal (x, Game.Ball.position.x);
		Host.Do ("click Resume");
		Assert.Null (GameObject.Find ("Buttons"));
		Host.Do ("wait 1");
		// The tilt of 0.1 is still held, and one frame moves the ball 0.06. That is 0.6 per unit
		// of tilt per frame, the same rate as tilt 0.5 over two frames giving 0.6 in PlayTests.
		Assert.Equal (x + 0.06f, Game.Ball.position.x, 3);
	}

	[Fact]
	public void QuitEndsTheProgram () {
		// Quit comes before Play in the script, so the Buttons object still exists when Main
		// returns.
		Console.SetIn (new StringReader ("click Quit\nclick Play\n"));
		Game.Start ();
		Host.Main (new string [0]);
		Assert.True (Engine.quit);
		Assert.NotNull (GameObject.Find ("Buttons"));
	}
}
