/*
 * Scenario tests that start a scene through Play and feed the host text commands: waits, presses,
 * touches, triggers between two named objects, leaving the screen, preference and level changes.
 * The tests then check the texts, visibility, positions and printed sound, log and load lines that
 * result, along with fields of GameScript. Within a scenario the commands build on each other, so
 * later asserts depend on the triggers before them. A test may call Play.Start again to run a
 * further scenario.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PlayTests
{
	/// <summary>
	/// This is a getter, not a cached field, so it reads the script of whichever scene the latest
	/// Play.Start built.
	/// </summary>
	static GameScript Game { get { return Host.Find("Empty").GetComponent<GameScript>(); } }

	[Fact]
	public void TutorialSteps()
	{
		Play.Start("Tutorial");
		// After one second the welcome line has only partly appeared, which is why the next assert
		// rejects the full text.
		Play.Do("platform WindowsPlayer", "level Tutorial", "wait 1");
		Assert.StartsWith("WELCOME", Play.Text("tutorialtext"));
		Assert.NotEqual("WELCOME TO THE \nTRAINING CENTER. ", Play.Text("tutorialtext"));
		// A press and release while the line is still appearing completes it at once.
		Play.Do("down 10 10", "wait 0.2", "up");
		Assert.Equal("WELCOME TO THE \nTRAINING CENTER. ", Play.Text("tutorialtext"));
		Play.Do("wait 2");
		Assert.StartsWith("PL", Play.Text("tutorialtext"));
		Play.Do("down 10 10", "wait 0.2", "up");
		Assert.Equal("PLEASE PUT YOUR FIRST \nFINGER TO UFO. ", Play.Text("tutorialtext"));
		// The red UFO stays hidden until two seconds after the second line is completed.
		Assert.False(Play.Shown("crazyr"));
		Play.Do("wait 2");
		Assert.True(Play.Shown("crazyr"));
		// The test samples visibility thirty times at 0.1 s intervals, covering three seconds of
		// blinking.
		List<bool> blinks = new List<bool>();
		for (int i = 0; i < 30; i++)
		{
			Play.Do("wait 0.1");
			blinks.Add(Play.Shown("crazyr"));
		}
		// Changes keeps one entry per run, so this expects the UFO to start shown and switch
		// exactly four times in those three seconds.
		Assert.Equal(new[] { true, false, true, false, true }, Changes(blinks));
		Play.Do("down 10 10", "wait 0.2", "up", "wait 11", "down crazyr", "wait 1");
		Assert.StartsWith("NOW PUT", Play.Text("tutorialtext"));
		// The blue UFO appears while the red one is still held, and releasing drops the NOW text.
		Play.Do("wait 6.3");
		Assert.True(Play.Shown("crazyb"));
		Play.Do("up");
		Assert.StartsWith("P", Play.Text("tutorialtext"));
		Assert.DoesNotContain("NOW", Play.Text("tutorialtext"));
		Play.Do("wait 11", "down crazyr", "wait 1");
		Assert.StartsWith("NOW PUT", Play.Text("tutorialtext"));

		Play.Start("Tutorial");
		Play.Do("touch began 320 180");
		Assert.True(Play.Shown("crazyr"));
		Assert.False(Play.Shown("tutorialtext"));
		// The centre point (640, 360) maps to x 0, as the next assert shows. The step to (320,
		// 180) of 320 and 180 pixels therefore becomes 4.44 and 2.50 units, which is 72 pixels per
		// unit.
		Assert.Equal("-4.44 -2.50 -1.00", Round(Play.At("crazyr")));
		Play.Do("touch moved 640 360");
		Assert.Equal(0f, Play.At("crazyr").x, 3);
		Play.Do("touch ended 640 360");
		Assert.False(Play.Shown("crazyr"));
		Play.Do("wait 15", "touch began crazyr", "wait 1");
		Assert.StartsWith("NOW PUT", Play.Text("tutorialtext"));
		Assert.True(Play.Shown("tutorialtext"));
		Play.Do("touch ended crazyr");
		Assert.DoesNotContain("NOW", Play.Text("tutorialtext"));
		// Escape prints only the load line for the Game scene.
		Assert.Equal("load Game", Play.Do("key escape").Trim());
	}

	/// <summary>
	/// Collapses runs of equal states, keeping the first of each run, so [true, true, false, false,
	/// true] gives [true, false, true]. Blink phases can then be counted however many samples fell
	/// in each.
	/// </summary>
	static List<bool> Changes(List<bool> states)
	{
		List<bool> changes = new List<bool>();
		foreach (bool state in states)
			if (changes.Count == 0 || changes[changes.Count - 1] != state)
				changes.Add(state);
		return changes;
	}

	/// <summary>
	/// Uses two decimals under the invariant culture, so -4.444 prints as -4.44 on any machine and
	/// the expected strings don't depend on the decimal separator.
	/// </summary>
	static string Round(Vector3 v) { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.00} {1:0.00} {2:0.00}", v.x, v.y, v.z); }

	[Fact]
	public void CraftPicksPullsCatchesAndIsHit()
	{
		Play.Start("Game");
		// The first contact makes no sound; it retags the cactus CacSec and pulls it downward, and
		// only the second contact collects it.
		Assert.Equal("", Play.Do("trigger Craft Cactus1"));
		Assert.Equal("CacSec", Host.Find("Cactus1").tag);
		Assert.True(Host.Find("Cactus1").GetComponent<Rigidbody2D>().force.y < 0f);
		Assert.Equal("sound cactus", Play.Do("trigger Craft Cactus1").Trim());
		Assert.Equal("1", Play.Text("Score"));
		Assert.Equal("$", Play.Text("Aliens"));
		Assert.Equal("1", Play.Text("Float(Clone)"));
		Assert.False(Play.Has("Cactus1"));
		// The blade hitting the bomb spawns the Life and Bullet clones that the next lines send
		// into the craft.
		Play.Do("trigger Blade Bomb");
		// Across the bomb hit and this pickup the score climbs from 1 to 7, and lives read 3.
		Assert.Equal("sound cactus", Play.Do("trigger Craft Life(Clone)").Trim());
		Assert.Equal("7", Play.Text("Score"));
		Assert.Equal("3", Play.Text("Lives"));
		// A bullet hit costs one life and removes the bullet both from the scene and from
		// GameScript's mBullets list.
		Play.Do("trigger Craft Bullet(Clone)");
		Assert.Equal("2", Play.Text("Lives"));
		Assert.False(Play.Has("Bullet(Clone)"));
		Assert.Empty(Game.mBullets);

		Play.Start("Game");
		Play.Do("trigger Craft Cactus1", "trigger Craft Cactus1");
		// The craft touching the bomb while carrying a picked cactus costs a life, sets
		// saved_pointWExpBomb to 1 and leaves a Boom clone that is gone within a second.
		Assert.Equal("sound bomb", Play.Do("trigger Craft Bomb").Trim());
		Assert.Equal("2", Play.Text("Lives"));
		Assert.Equal(1, PlayerPrefs.GetInt("saved_pointWExpBomb"));
		Assert.True(Play.Has("Boom(Clone)"));
		Play.Do("wait 1");
		Assert.False(Play.Has("Boom(Clone)"));
	}

	[Fact]
	public void RoundEndsAndAchievementsShowItsFigures()
	{
		Play.Start("Game");
		// Losing one life to the bullet and one to the escaped cactus leaves one life, so the
		// round is not over until the second cactus escapes.
		Play.Do("trigger Blade Bomb", "trigger Craft Bullet(Clone)", "offscreen Cactus1");
		Assert.False(Game.gameOver);
		Play.Do("offscreen Cactus2");
		Assert.Equal("0", Play.Text("Lives"));
		Assert.True(Game.gameOver);
		Play.Do("level Achievs");
		Assert.Equal(new[] { "1", "1", "1", "1" }, Play.Texts("curProg"));
	}

	[Fact]
	public void BladeCollectsExplodesAndPulls()
	{
		Play.Start("Game");
		Play.Do("trigger Blade Cactus1");
		Assert.Equal("sound cactus", Play.Do("trigger Blade Cactus1").Trim());
		Assert.Equal("1", Play.Text("Score"));
		Assert.Equal("$", Play.Text("Aliens"));
		Assert.Equal("sound bomb", Play.Do("trigger Blade Bomb").Trim());
		Assert.Equal("2", Play.Text("Score"));
		Assert.Single(Game.mBullets);
		Assert.Empty(Game.mBombs);
		Assert.True(Host.Find("Bullet(Clone)").GetComponent<Rigidbody2D>().force.x < 0f);
		Assert.True(Host.Find("Life(Clone)").GetComponent<Rigidbody2D>().force.x < 0f);
		Assert.Equal("", Play.Do("trigger Blade Cactus2"));
		Assert.True(Play.Has("Cactus2"));
		// Leaving the screen with a cactus the blade has taken delivers it within 0.04 s: the
		// sound plays, the score rises and the Aliens mark clears.
		Assert.Equal("sound cactus", Play.Do("offscreen Blade", "wait 0.04").Trim());
		Assert.Equal("3", Play.Text("Score"));
		Assert.Equal("", Play.Text("Aliens"));
		Assert.False(Play.Has("Cactus2"));
	}

	[Fact]
	public void OffScreen()
	{
		Play.Start("Game");
		Play.Do("offscreen Cactus1");
		Assert.Equal("2", Play.Text("Lives"));
		Assert.Equal("$", Play.Text("Aliens"));
		Assert.False(Play.Has("Cactus1"));
		// A cactus the craft has already touched is not removed when it leaves the screen.
		Play.Do("trigger Craft Cactus2", "offscreen Cactus2");
		Assert.True(Play.Has("Cactus2"));
		Play.Do("offscreen Bomb");
		Assert.False(Play.Has("Bomb"));
		Assert.Empty(Game.mBombs);

		Play.Start("Game");
		// Bullets and lives that leave the screen vanish without costing a life.
		Play.Do("trigger Blade Bomb", "offscreen Bullet(Clone)", "offscreen Life(Clone)");
		Assert.False(Play.Has("Bullet(Clone)") || Play.Has("Life(Clone)"));
		Assert.Empty(Game.mBullets);
		Assert.Equal("3", Play.Text("Lives"));
	}

	[Fact]
	public void FpsFadeCameraLabelsAndBombLog()
	{
		Play.Start("Game");
		Play.Do("wait 0.5");
		Assert.Equal("50.00 FPS", Play.Text("FPS"));
		Play.Do("trigger Craft Cactus1", "trigger Craft Cactus1", "wait 0.5");
		// Half a second after the catch the floating score's alpha has faded to about 0.5.
		Assert.Equal(0.5f, Host.Find("Float(Clone)").renderer.material.GetColor("_GlobalMultiplierColor").a, 1);
		string shown = Play.Do("show Texts");
		Assert.Contains("gui Press 2 Fingers to start\ngui Score: 0\ngui Highest: 0", shown);
		Assert.Equal("log newPos", Play.Do("trigger Bomb Craft").Trim());

		Play.Start("Game");
		// The level is reloaded so the camera reads the new size. A 16:9 view on 1024 × 768 needs
		// 1024 × 9 / 16 = 576 rows, which is 0.75 of the height, leaving 0.125 above and below.
		Play.Do("screen 1024 768", "level Game");
		Rect rect = Camera.main.rect;
		Assert.Equal(new[] { 0f, 0.125f, 1f, 0.75f }, new[] { rect.x, rect.y, rect.width, rect.height });
		Play.Start("Game");
		// On 1440 × 720 the view needs 720 × 16 / 9 = 1280 columns, a width of 0.889, with (1 −
		// 0.889) / 2 = 0.0556 on each side.
		Play.Do("screen 1440 720", "level Game");
		rect = Camera.main.rect;
		Assert.Equal(0.0556f, rect.x, 3);
		Assert.Equal(0.889f, rect.width, 3);
		Assert.Equal(1f, rect.height);
	}
}
