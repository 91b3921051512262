using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RulesTests : EngineTest
{
	[Fact]
	public void preferencesGetDefaultsOnceAndOutliveARun()
	{
		new GameObject("preferenceManager").AddComponent<PreferenceManager>();
		Assert.Equal(1000, PreferenceManager.coins);
		Assert.True(PreferenceManager.isSoundEnabled && PreferenceManager.showTutorial && PreferenceManager.adsEnabled);
		Assert.Equal(0.75f, PreferenceManager.audioVolume);
		Assert.Equal(1.0f, PreferenceManager.sfxVolume);
		Assert.Equal(1, PreferenceManager.gameType);
		Assert.Equal("GUEST", PreferenceManager.playerName);

		PreferenceManager.coins = 250;
		// A tab separates the fields of the PlayerPrefs file, so this checks that URL-style
		// escaping keeps it inside the text.
		PreferenceManager.playerName = "Ann\tLee";
		PreferenceManager.tickets = -5;
		PreferenceManager.playerXP = -1;
		// Reset drops the in-memory PlayerPrefs, so the reads below come back from the file;
		// negative tickets and XP read back as 0.
		Engine.reset();
		new GameObject("preferenceManager").AddComponent<PreferenceManager>();
		Assert.Equal(250, PreferenceManager.coins);
		Assert.Equal("Ann\tLee", PreferenceManager.playerName);
		Assert.Equal(0, PreferenceManager.tickets);
		Assert.Equal(0, PreferenceManager.playerXP);
		Assert.Equal(0.75f, PreferenceManager.audioVolume);
	}

	[Fact]
	public void cardsTakeFiveNumbersOfEachLetterFromItsRange()
	{
		List<BingoGrid> cards = Bingo.CreateBingoGrid(3);
		Assert.Equal(3, cards.Count);
		foreach(BingoGrid card in cards) {
			Assert.Equal(25, card.mNumbers.Select(number => number.mNumber).Distinct().Count());
			for(int column = 0; column < 5; column++)
				Assert.All(card.mNumbers.Skip(column * 5).Take(5), number => {
					Assert.Equal("bingo"[column].ToString(), number.mBingoLetter);
					// Column c holds 15c+1 to 15c+15, e.g. column 3 (g) holds 46 to 60.
					Assert.InRange(number.mNumber, column * 15 + 1, column * 15 + 15);
				});
		}
	}

	[Fact]
	public void ballDrawHasEveryNumberOnceWithItsLetterInMixedOrder()
	{
		List<BingoNumber> draw = Bingo.getBingoDrawNumbers();
		Assert.Equal(Enumerable.Range(1, 75), draw.Select(number => number.mNumber).OrderBy(n => n));
		// The letter is "bingo"[(n - 1) / 15], e.g. 52 gives 51 / 15 = 3, which is g.
		Assert.All(draw, number => Assert.Equal("bingo"[(number.mNumber - 1) / 15].ToString(), number.mBingoLetter));
		// A draw in ascending order would give only b among its first 15 balls.
		Assert.Contains(draw.Take(15), number => number.mBingoLetter != "b");
	}

	[Fact]
	public void constantsAndDumps()
	{
		Assert.Equal(7600, Constants.getPriceForLevel(2));
		Assert.Equal(0, Constants.getPriceForLevel(9));
		Assert.Equal(1600, Constants.getMaxExpForLevel(3));
		Assert.Equal(12300, Constants.getMaxExpForLevel(8));
		Assert.Matches("^[A-Z0-9]{12}$", Constants.RandomString(12));
		Assert.Equal("75", Constants.getBingoSfx(75).name);
		// 76 is past the last ball, so there is no clip.
		Assert.Null(Constants.getBingoSfx(76));

		new GameObject("preferenceManager").AddComponent<PreferenceManager>();
		Assert.Equal("name: GUEST coins: 1000 tickets: 0", output(PreferenceManager.dump).Trim());
		Assert.Equal("g52", output(new BingoNumber(52, "g", 0).dump).Trim());
	}
}
