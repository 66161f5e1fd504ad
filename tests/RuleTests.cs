/*
 * Unit checks of small rules. SerializedDictionary overwrites and removes by key, and stops
 * finding anything once its private values list gets a stray entry. Glyph kerning gives 0 without
 * a table or a match. The blade and craft angle helpers agree, and GameScript keeps its life and
 * game-over bookkeeping.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class RuleTests
{
	[Fact]
	public void SerializedDictionarySetOverwriteRemoveAndBrokenPairing()
	{
		SerializedDictionary<int, string> dictionary = new SerializedDictionary<int, string>();
		dictionary.Set(1, "a");
		dictionary.Set(2, "b");
		dictionary.Set(1, "c");
		Assert.Equal(2, dictionary.Count);
		Assert.Equal("c", dictionary.Get(1));
		dictionary.Remove(1);
		// Removing a key that is absent is harmless.
		dictionary.Remove(7);
		string value;
		Assert.False(dictionary.TryGetValue(1, out value));
		Assert.Null(dictionary.Get(1));
		Assert.True(dictionary.TryGetValue(2, out value));
		Assert.Equal("b", value);
		List<string> values = (List<string>)typeof(SerializedDictionary<int, string>)
			.GetField("values", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dictionary);
		values.Add("stray");
		Assert.False(dictionary.TryGetValue(2, out value));
		Assert.Equal(0, dictionary.Count);
	}

	[Fact]
	public void KerningWithoutTableMissAndHit()
	{
		TGlyph glyph = new TGlyph(new Rect(0f, 0f, 1f, 1f), 0f, 0f, 1f);
		Assert.Equal(0f, glyph.GetKerning('A'));
		glyph.kerning = new KerningDictionary();
		glyph.kerning.Set('A', -0.5f);
		Assert.Equal(0f, glyph.GetKerning('B'));
		Assert.Equal(-0.5f, glyph.GetKerning('A'));
	}

	[Fact]
	public void AnglesOfBladeAndCraft()
	{
		Play.Start("Game");
		BladeScript blade = Host.Find("Blade").GetComponent<BladeScript>();
		TriggerScript craft = Host.Find("Craft").GetComponent<TriggerScript>();
		// Each case is x1, y1, x2, y2 and the expected degrees, counterclockwise from +x in 0 to
		// 360. (1, −1) gives 315 rather than −45, and (1, 0.01) gives 0.57.
		float[][] cases =
		{
			new[] { 0f, 0f, 1f, 0f, 0f }, new[] { 1f, 0f, 0f, 0f, 180f }, new[] { 0f, 0f, 0f, 1f, 90f },
			new[] { 0f, 1f, 0f, 0f, 270f }, new[] { 0f, 0f, 1f, 1f, 45f }, new[] { 0f, 0f, 1f, -1f, 315f },
			new[] { 0f, 0f, 1f, 0.01f, 0.57f }, new[] { 0f, 0f, 1f, 2f, 63.43f }, new[] { 0f, 0f, -1f, 1f, 135f },
			new[] { 0f, 0f, -1f, -1f, 225f },
		};
		foreach (float[] c in cases)
		{
			Assert.Equal(c[4], blade.GetAngle(c[0], c[1], c[2], c[3]), 2);
			Assert.Equal(c[4], craft.GetAngle(c[0], c[1], c[2], c[3]), 2);
		}
	}

	[Fact]
	public void LivesAndGameOverRules()
	{
		Play.Start("Game");
		GameScript game = Host.Find("Empty").GetComponent<GameScript>();
		// Three calls on a fresh game give three shields.
		Play.Do("call Empty SetLife", "call Empty SetLife", "call Empty SetLife");
		Assert.Equal(3, game.shieldCount);
		// From one shield, two calls leave the count at 1 and the third raises it to 2.
		game.SetShields(1);
		Play.Do("call Empty SetLife", "call Empty SetLife");
		Assert.Equal(1, game.shieldCount);
		Play.Do("call Empty SetLife");
		Assert.Equal(2, game.shieldCount);

		Play.Start("Game");
		game = Host.Find("Empty").GetComponent<GameScript>();
		// The saved high score of 10 beats the score of 5 and stays. The bomb figure keeps 3 and
		// the cactus figure stays 0 because this round both picked a cactus and exploded a bomb.
		// The played-games counter reads 1 after both shield calls.
		Play.Do("pref saved_highScore2 10", "pref saved_pointWExpBomb 3");
		game.SetScore(5);
		game.cactusPicked = true;
		game.bombExploded = true;
		game.SetShields(0);
		game.SetShields(-1);
		Assert.True(game.gameOver);
		Assert.Equal(1, PlayerPrefs.GetInt("saved_playedGames"));
		Assert.Equal(10, PlayerPrefs.GetInt("saved_highScore2"));
		Assert.Equal(0, PlayerPrefs.GetInt("saved_pointWpCactus"));
		Assert.Equal(3, PlayerPrefs.GetInt("saved_pointWExpBomb"));
	}
}
