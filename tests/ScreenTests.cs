/*
 * Scenario tests for the menu screens Extras, Credits, Help, Thanks and the achievements list,
 * plus AchievFactory used directly. They check that saved_language TR gives Turkish labels, that a
 * tapped button plays the ufo sound and loads its target shortly after, and that escape loads the
 * parent screen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreenTests
{
	[Fact]
	public void ExtrasLabelsTapsAndEscape()
	{
		Play.Start("Extras");
		Play.Do("pref saved_language TR", "level Extras");
		Assert.Equal(new[] { "Teşekkürler", "Yardım", "Yapanlar", "Başarılar", "Geri" },
		             new[] { "Thanks", "Help", "Credits", "Achievements", "Back" }.Select(Play.Text));
		Play.Start("Extras");
		// A tap that hits no button prints nothing.
		Assert.Equal("", Play.Do("click 640 700", "wait 1"));
		Assert.Equal("Credıts", Play.Text("Credits"));
		foreach (string[] button in new[] { new[] { "Thanks", "Thanks" }, new[] { "Help", "Help" }, new[] { "Credits", "Credits" },
		                                    new[] { "Achievements", "Achievs" }, new[] { "Back", "MainMenu" } })
		{
			Play.Start("Extras");
			// The sound comes within 0.4 s and the load only in the next 0.1 s, so the scene
			// change is delayed behind the sound.
			Assert.Equal("sound ufo", Play.Do("click " + button[0], "wait 0.4").Trim());
			Assert.Equal("load " + button[1], Play.Do("wait 0.1").Trim());
		}
		Play.Start("Extras");
		Assert.Equal("load MainMenu", Play.Do("key escape").Trim());
	}

	[Fact]
	public void CreditsBackAtTheCornerAndEscape()
	{
		Play.Start("Credits");
		Play.Do("pref saved_language TR", "level Credits");
		Assert.Equal("Geri", Play.Text("Back"));
		// The bottom-right screen corner in world units anchors the Back button.
		Vector3 corner = Camera.main.ScreenToWorldPoint(new Vector3(1280f, 0f, 0f));
		Bounds bounds = Host.Find("Back").renderer.bounds;
		// The button sits half its width plus 0.5 left of the right edge and its full height plus
		// 0.5 above the bottom.
		Assert.Equal(corner.x - bounds.size.x / 2f - 0.5f, Play.At("Back").x, 3);
		Assert.Equal(corner.y + bounds.size.y + 0.5f, Play.At("Back").y, 3);
		Assert.Equal("sound ufo", Play.Do("click Back", "wait 0.4").Trim());
		Assert.Equal("load Extras", Play.Do("wait 0.1").Trim());
		Play.Start("Credits");
		Assert.Equal("Back", Play.Text("Back"));
		Assert.Equal("load Extras", Play.Do("key escape").Trim());
	}

	[Fact]
	public void HelpPagesThroughFiveAndBack()
	{
		Play.Start("Help");
		Assert.StartsWith("Thıs Icon", Play.Text("HelpText"));
		Assert.False(Play.Shown("Prev"));
		Assert.True(Play.Shown("Shield"));
		Assert.Equal("sound ufo", Play.Do("click Next").Trim());
		Assert.StartsWith("When You Destroy A Bomb", Play.Text("HelpText"));
		Assert.True(Play.Shown("Prev"));
		Play.Do("click Next");
		Assert.StartsWith("When An UFO", Play.Text("HelpText"));
		Assert.True(Play.Shown("Ufo") && Play.Shown("Particles") && !Play.Shown("Shield"));
		Play.Do("click Next");
		Assert.True(Play.Shown("Cactus") && !Play.Shown("Ufo") && !Play.Shown("Particles"));
		Play.Do("click Next");
		Assert.True(Play.Shown("Bomb") && !Play.Shown("Cactus") && !Play.Shown("Next"));
		// On the last page Next is hidden, so clicking it prints nothing; the same holds for Prev
		// on the first page.
		Assert.Equal("", Play.Do("click Next"));
		Play.Do("click Prev");
		Assert.True(Play.Shown("Cactus") && !Play.Shown("Bomb") && Play.Shown("Next"));
		Play.Do("click Prev", "click Prev", "click Prev");
		Assert.StartsWith("Thıs Icon", Play.Text("HelpText"));
		Assert.True(Play.Shown("Shield") && !Play.Shown("Prev"));
		Assert.Equal("", Play.Do("click Prev"));
		Assert.Equal("sound ufo", Play.Do("click Back", "wait 0.4").Trim());
		Assert.Equal("load Extras", Play.Do("wait 0.1").Trim());

		Play.Start("Help");
		Play.Do("pref saved_language TR", "level Help");
		Assert.StartsWith("Bu Sembol", Play.Text("HelpText"));
		Assert.Equal("Sonraki", Play.Text("Next"));
		Assert.Equal("load Extras", Play.Do("key escape").Trim());
	}

	[Fact]
	public void ThanksScrollsAndDrags()
	{
		Play.Start("Thanks");
		float start = Play.At("List").y;
		Play.Do("wait 1");
		// The list scrolls up by about 0.8 units per second.
		Assert.Equal(start + 0.8f, Play.At("List").y, 1);
		Play.Do("touch began 640 100");
		float before = Play.At("List").y;
		Play.Do("touch moved 640 244");
		// A 144-pixel drag moves the list 2 units, the same 72 pixels per unit as the tutorial's
		// UFO.
		Assert.Equal(before + 2f, Play.At("List").y, 1);
		Play.Do("touch ended 640 244");
		// Touching Back loads Extras at once, with no sound or delay.
		Assert.Equal("load Extras", Play.Do("touch began Back").Trim());
	}

	[Fact]
	public void AchievementsListFromSavedFigures()
	{
		Play.Start("Achievs");
		Play.Do("pref saved_playedGames 7", "pref saved_pointWExpBomb 10", "pref saved_pointWpCactus 12", "pref saved_highScore2 30", "level Achievs");
		Assert.Equal(new[] { "Fırst Flıght", "Careful Pılot", "No Thorns", "Hıgh Flyer", "Frequent Flyer", "Bomb Dodger", "Cactus Free", "Sky Master" },
		             Play.Texts("Title"));
		// The first four achievements show no progress figure, and the last four show the saved
		// counts.
		Assert.Equal(new[] { "", "", "", "", "7", "10", "12", "30" }, Play.Texts("curProg"));
		Assert.Equal("40", Play.Text("achievScore"));
		// The positions fit y equal to the drag in pixels over 72, held between 4 and 7. So 40 px
		// (0.56) gives 4, 360 px gives 5, and 640 px (8.9) gives 7.
		Play.Do("touch began 640 360", "touch moved 640 400");
		Assert.Equal(4f, Play.At("List").y);
		Play.Do("touch moved 640 720");
		Assert.Equal(5f, Play.At("List").y, 3);
		Play.Do("touch moved 640 1000");
		Assert.Equal(7f, Play.At("List").y);
		Assert.Equal("load MainMenu", Play.Do("touch ended 640 1000", "key escape").Trim());
	}

	[Fact]
	public void AchievFactoryFindsWhatIsJustReached()
	{
		// Works on a reset engine with one saved preference instead of a scene.
		Engine.Reset();
		PlayerPrefs.SetInt("saved_playedGames", 7);
		AchievFactory factory = new AchievFactory();
		factory.Setup();
		Assert.False(factory.checkAchievement(1, 8));
		Assert.False(factory.checkAchievement(2, 24));
		// The check is true only at exactly the threshold: 24 and 26 fail, and an unknown id is
		// false.
		Assert.True(factory.checkAchievement(2, 25));
		Assert.False(factory.checkAchievement(2, 26));
		Assert.False(factory.checkAchievement(99, 1000));
		Assert.Equal("Frequent Flyer", factory.GetAchievName(2));
		PlayerPrefs.SetString("saved_language", "TR");
		// Setup is run again so the names are reread in the new language.
		factory.Setup();
		Assert.Equal("İlk Uçuş", factory.GetAchievName(1));
	}
}
