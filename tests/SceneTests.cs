/*
 * Scene-level tests drive the game through the test engine and check what each scene shows.
 * Engine.run advances simulated seconds, and Engine.frame advances one frame. Static event
 * subscriptions are removed in finally blocks so that one test's handlers do not count events
 * raised in later tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using com.telvirex.notify.lib;
using UnityEngine;
using Xunit;

public class SceneTests : EngineTest
{
	/// <summary>
	/// Writes the bytes to a temporary file and returns its file URI, so image loaders read a local
	/// file through a URL. The tests then check that the picture they get back holds the same
	/// bytes.
	/// </summary>
	static string pictureUrl(byte[] bytes)
	{
		string file = Path.GetTempFileName();
		File.WriteAllBytes(file, bytes);
		return new Uri(file).AbsoluteUri;
	}

	[Fact]
	public void splashLoadsPreLoginSceneAfterThreeSeconds()
	{
		Application.LoadLevel("SplashScene");
		// Running 2.9 seconds and then 0.2 more puts the two checks on either side of the
		// three-second switch.
		Engine.run(2.9f);
		Assert.Equal("SplashScene", Application.loadedLevelName);
		Engine.run(0.2f);
		Assert.Equal("PreLoginScene", Application.loadedLevelName);
	}

	[Fact]
	public void roundMarksDrawnNumbersUntilOneBingo()
	{
		int bingos = 0;
		Action<Player> count = player => bingos++;
		Player.onBingo += count;
		try {
			loadGame();
			UIGrid grid = Scenes.find<UIGrid>("grid");
			List<BingoNumber> cells = grid.GetChildList().Select(cell => cell.GetComponent<BingoComponent>().mBingoNumber).ToList();
			GameObject bingo = GameObject.Find("profile").transform.FindChild("bingo").gameObject;
			int drawn = 0;
			// Steps one frame at a time until the bingo marker turns on. The 300-second cap makes
			// a round that never reaches bingo fail instead of looping forever.
			while(!bingo.activeSelf) {
				Engine.frame();
				Assert.True(Engine.time < 300);
				// The drawn numbers are read from the names of the clips played so far, so frames
				// in which no new clip played are skipped.
				if(NGUITools.mPlayed.Count == drawn)
					continue;
				drawn = NGUITools.mPlayed.Count;
				HashSet<string> numbers = new HashSet<string>(NGUITools.mPlayed.Select(clip => clip.name));
				for(int cell = 0; cell < 25; cell++) {
					bool marked = numbers.Contains(cells[cell].mNumber.ToString());
					Assert.Equal(marked, cells[cell].mIsSelected);
					Assert.Equal(marked, grid.GetChild(cell).GetComponent<UILabel>().color.Equals(Color.blue));
				}
				// The expected win chance is 20% for each marked cell in the best line. For
				// example, three marked cells in the fullest line give "60%". It is only checked
				// before bingo, once at least one cell is marked.
				int best = lines.Max(line => line.Count(cell => cells[cell].mIsSelected));
				if(!bingo.activeSelf && cells.Any(cell => cell.mIsSelected))
					Assert.Equal(best * 20 + "%", Scenes.find<UILabel>("profile/winChance").text);
			}
			Assert.Equal(1, bingos);
			Assert.Contains(lines, line => line.All(cell => cells[cell].mIsSelected));
			Assert.False(Scenes.find<UILabel>("profile/winChance").gameObject.activeSelf);
			// Thirty more seconds with no new clip shows that drawing stops after the bingo.
			Engine.run(30);
			Assert.Equal(drawn, NGUITools.mPlayed.Count);
		} finally {
			Player.onBingo -= count;
		}
	}

	[Fact]
	public void cornersCountEveryMarkedCell()
	{
		loadGame();
		UIGrid grid = Scenes.find<UIGrid>("grid");
		// Marks cells 0, 4, 20 and 24 directly, without drawing any numbers. Four marked cells
		// give 4 * 20 = 80, which is not yet a bingo.
		foreach(int cell in new[] { 0, 4, 20, 24 })
			grid.GetChild(cell).GetComponent<BingoComponent>().mBingoNumber.mIsSelected = true;
		Bingo check = new Pattern().CheckForBingo(grid);
		Assert.Equal(80, check.getWinningProbability());
		Assert.False(check.isBingo());

		// Adding cell 12 completes the pattern, and the result is flagged as a corner pattern.
		grid.GetChild(12).GetComponent<BingoComponent>().mBingoNumber.mIsSelected = true;
		check = new Pattern().CheckForBingo(grid);
		Assert.True(check.isBingo() && check.isCornerPattern);
	}

	[Fact]
	public void profileShowsThePlayerAndTheirPicture()
	{
		Application.LoadLevel("SplashScene");
		PreferenceManager.playerName = "Ann";
		PreferenceManager.coins = 1234;
		PreferenceManager.tickets = 5;
		PreferenceManager.playerLevel = 3;
		PreferenceManager.playerXPLevel = 2;
		PreferenceManager.playerXP = 800;
		PreferenceManager.playerAvatar = pictureUrl(new byte[] { 1, 2, 3 });
		Application.LoadLevel("GameScene");
		Engine.run(0.1f);
		// Each label under "profile" is paired, in order, with the preference set above it.
		Assert.Equal(new[] { "3", "Ann", "1234", "5", "2" }, new[] { "level", "name", "coins/count", "tickets/count", "exp/label" }.Select(path => Scenes.find<UILabel>("profile/" + path).text));
		Assert.Equal(0.5f, Scenes.find<UISlider>("profile/exp/slider").value);
		UITexture picture = Scenes.find<UITexture>("profile/profPic");
		Assert.Equal(new byte[] { 1, 2, 3 }, ((Texture2D)picture.mainTexture).EncodeToPNG());

		Player other = new Player(1, "Bob") { mLevel = 4 };
		other.setProfileUI(GameObject.Find("profile"), 0, 0, 0);
		Assert.Equal("LVL 4", Scenes.find<UILabel>("profile/level").text);
		Texture2D image = new Texture2D();
		// A null picture leaves the shown texture in place. Only a real texture replaces it.
		other.updateProfilePic(null);
		Assert.NotSame(image, picture.mainTexture);
		other.updateProfilePic(image);
		Assert.Same(image, picture.mainTexture);

		// With no avatar URL, the profile picture comes from the local player's guest textures.
		PreferenceManager.playerAvatar = string.Empty;
		Application.LoadLevel("GameScene");
		Engine.frame();
		Assert.Contains(Scenes.find<UITexture>("profile/profPic").mainTexture, LocalPlayer.myInstance.mGuestTextures);
	}

	[Fact]
	public void localPlayerIsOneAcrossScenesAndLoadsItsPicture()
	{
		// The same LocalPlayer instance must survive a round trip through another scene and must
		// still be reachable by the object name "localPlayer".
		Application.LoadLevel("SplashScene");
		LocalPlayer player = LocalPlayer.myInstance;
		Application.LoadLevel("PreLoginScene");
		Application.LoadLevel("SplashScene");
		Assert.Same(player, LocalPlayer.myInstance);
		Assert.Same(player, GameObject.Find("localPlayer").GetComponent<LocalPlayer>());

		Texture2D shown = null;
		// The coroutine is expected to finish within one frame, and its callback captures the
		// texture it loaded.
		player.StartCoroutine(player.loadImage(pictureUrl(new byte[] { 4, 5 }), () => shown = player.mProfileTexture));
		Engine.frame();
		Assert.Equal(new byte[] { 4, 5 }, shown.EncodeToPNG());

		player.mName = "Ann";
		player.mCoins = 9;
		// reset clears the player's values and puts back the default texture named "profile-icon".
		player.reset();
		Assert.Equal(string.Empty, player.mName);
		Assert.Equal(0, player.mCoins);
		Assert.False(player.mIsGuest);
		Assert.Equal("profile-icon", player.mProfileTexture.name);
	}

	[Fact]
	public void spinPaysOnePrizeToTheLocalPlayer()
	{
		loadGame();
		Spinner spinner = GameObject.Find("spinner").GetComponent<Spinner>();
		BoxCollider button = Scenes.find<BoxCollider>("spinScreen/spinButton");
		Transform wheel = GameObject.Find("wheel").transform;
		Assert.Equal(309f, wheel.rotation.eulerAngles.z, 3);
		List<SpinWheelResult> results = new List<SpinWheelResult>();
		Action<SpinWheelResult> take = results.Add;
		Spinner.OnSpinComplete += take;
		try {
			long coins = LocalPlayer.myInstance.mCoins;
			Scenes.click(button.gameObject);
			// The button is disabled while the wheel spins. The second click below therefore must
			// not start another spin, which Assert.Single confirms.
			Assert.False(button.enabled);
			// No result arrives in the first 4.9 seconds, and exactly one arrives within the next
			// second.
			Engine.run(4.9f);
			Assert.Empty(results);
			Scenes.click(button.gameObject);
			Engine.run(1f);
			SpinWheelResult prize = Assert.Single(results);
			Assert.Equal(prize.mGold + " Coins", prize.mResultText);
			// The wheel stops at the stop that was scored: -357 + 51 * the prize's index, i.e. 3 + 51 * index.
			string[] prizes = {"350 Coins","800 Coins","1200 Coins","500 Coins","450 Coins","1350 Coins","650 Coins"};
			Assert.Equal(3 + 51 * Array.IndexOf(prizes, prize.mResultText), wheel.rotation.eulerAngles.z, 3);
			// The prize's gold is added to the local player's coins once.
			Assert.Equal(coins + prize.mGold, LocalPlayer.myInstance.mCoins);
			Assert.False(button.enabled);
		} finally {
			Spinner.OnSpinComplete -= take;
		}
		// The button stays disabled after the spin until show re-enables it and turns the wheel
		// back to its 309-degree start.
		spinner.show();
		Assert.True(button.enabled);
		Assert.Equal(309f, wheel.rotation.eulerAngles.z, 3);
		spinner.hide();
		Assert.False(GameObject.Find("spinScreen").activeSelf);
	}

	[Fact]
	public void soundPlaysOnlyWhileOn()
	{
		Application.LoadLevel("SplashScene");
		SoundManager sound = SoundManager.myInstance;
		AudioSource music = sound.GetComponent<AudioSource>();
		AudioClip clip = new AudioClip { name = "ball" };
		sound.playSfx(clip);
		sound.playSfx(0);
		sound.playBG(0);
		Assert.True(music.isPlaying && music.loop);
		Assert.Equal(0.1f, music.volume);

		PreferenceManager.isSoundEnabled = false;
		sound.playSfx(clip);
		sound.playSfx(0);
		// Only the two effects played before sound was turned off are recorded, so playSfx adds
		// nothing while sound is off. Index 0 plays the clip named "click".
		Assert.Equal(new[] { "ball", "click" }, NGUITools.mPlayed.Select(played => played.name));
		sound.playBG(0);
		// While sound is off, background music is set to volume 0 rather than not started.
		Assert.Equal(0f, music.volume);
		sound.stopBGSound();
		Assert.False(music.isPlaying);
		sound.mute();
		Assert.Equal(0f, AudioListener.volume);
		sound.unMute();
		Assert.Equal(1f, AudioListener.volume);
	}

	[Fact]
	public void themeGivesTheSpriteItsCopyAndTheLabelItsColour()
	{
		loadGame();
		Sprite background = Scenes.find<UI2DSprite>("background").sprite2D;
		Assert.Equal("background", background.name);
		Assert.NotNull(background.texture);
		// Theming swaps the background sprite for a copy named "background" that has a texture,
		// and colours the title label.
		Assert.Equal((Color)new Color32(143, 27, 58, 255), Scenes.find<UILabel>("title").color);

		GameObject other = new GameObject("other");
		// A sprite whose name the theme does not have is left as it was.
		Sprite own = new Sprite { name = "no-such-sprite" };
		other.AddComponent<UI2DSprite>().sprite2D = own;
		other.AddComponent<ThemeManager>();
		Engine.frame();
		Assert.Same(own, other.GetComponent<UI2DSprite>().sprite2D);
	}

	[Fact]
	public void winPatternLightsEachLineInTurnOverAndOver()
	{
		loadGame();
		UIGrid pattern = Scenes.find<UIGrid>("pattern");
		Engine.run(0.5f);
		// Appending lines[0] checks that the highlight wraps back to the first line after the
		// last. Each step compares the line's cells, sorted, with the highlighted indices in
		// ascending order.
		foreach(int[] line in lines.Append(lines[0])) {
			Assert.Equal(line.OrderBy(cell => cell), Enumerable.Range(0, 25).Where(cell => pattern.GetChild(cell).FindChild("highlight").gameObject.activeSelf));
			Engine.run(1f);
		}
	}

	[Fact]
	public void notifyShowsTheToast()
	{
		// The shown list is static, so it is cleared first. This keeps the exact-match check from
		// seeing toasts from other tests.
		Notify.mShown.Clear();
		new GameObject("notify").AddComponent<TestNotify>();
		Engine.frame();
		Assert.Equal(new[] { "Notification: This is a Toast message" }, Notify.mShown);
	}
}
