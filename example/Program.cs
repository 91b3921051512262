// The host: does what Unity and the scene files would do for this game, and no more. It builds the
// scenes' objects and sets their fields, runs frames, clicks the spin button, then prints what a
// player would see.
using System;
using System.Linq;
using UnityEngine;

// Builders must be registered before the first LoadLevel; a name with no builder loads an empty
// scene.
Scenes.register();
Application.LoadLevel("SplashScene");
// There is no frame limit here: frames run until loadedLevelName changes, and Engine.time counts
// them at 0.02 s each, so 150 frames print as 3 s.
while(Application.loadedLevelName == "SplashScene")
	Engine.frame();
Console.WriteLine("after " + Engine.time + " s: " + Application.loadedLevelName);

Application.LoadLevel("GameScene");
Transform profile = GameObject.Find("profile").transform;
// Stops when the bingo marker, which the scene builds inactive, turns active, or after 300 s
// (15000 frames). GameScene draws a ball every 3 s, so all 75 balls take 225 s.
for(float end = Engine.time + 300; !profile.FindChild("bingo").gameObject.activeSelf && Engine.time < end; )
	Engine.frame();
// If the spin button's collider is off at this point, the click is dropped and onRotate never
// runs.
Scenes.click(GameObject.Find("spinButton"));
// 6 s is 300 frames, time for the tweens, Invokes and coroutines started by the spin to advance.
Engine.run(6);

Console.WriteLine("\ncard (* marked):");
UIGrid grid = GameObject.Find("grid").GetComponent<UIGrid>();
// Grid children keep their creation order, so row r shows cells 5r to 5r+4; for row 2, cells 10 to
// 14.
for(int row = 0; row < 5; row++)
	Console.WriteLine(string.Join(" ", Enumerable.Range(row * 5, 5).Select(cell => {
		UILabel label = grid.GetChild(cell).GetComponent<UILabel>();
		// PadLeft(2) lines up one-digit numbers; a label whose colour equals Color.blue, compared
		// field by field, counts as marked.
		return label.text.PadLeft(2) + (label.color.Equals(Color.blue) ? "*" : " ");
	})));
// Paths are relative to profile, so "coins/count" reaches profile/coins/count; the full path
// matters because two objects are named count.
Func<string, UILabel> label = path => Scenes.find<UILabel>("profile/" + path);
Console.WriteLine("level: " + label("level").text + "  name: " + label("name").text + "  coins: " + label("coins/count").text + "  tickets: " + label("tickets/count").text);
Console.WriteLine("xp: " + Scenes.find<UISlider>("profile/exp/slider").value + "  xp level: " + label("exp/label").text + "  picture: " + Scenes.find<UITexture>("profile/profPic").mainTexture.name);
Console.WriteLine(profile.FindChild("bingo").gameObject.activeSelf ? "BINGO" : "win chance: " + label("winChance").text);
SpinWheelResult prize = LocalPlayer.myInstance.mSpinWheelResult;
Console.WriteLine("spin prize: " + (prize == null ? "none" : prize.mResultText) + "  local player's coins: " + LocalPlayer.myInstance.mCoins);
Console.WriteLine("notifications: " + string.Join("; ", com.telvirex.notify.lib.Notify.mShown));
Sprite background = GameObject.Find("background").GetComponent<UI2DSprite>().sprite2D;
// Only a Sprite from Resources.Load<Sprite> carries a texture; the one gameScene builds has none,
// so a texture means the scene's sprite was replaced.
Console.WriteLine("background: " + background.name + (background.texture != null ? " (themed copy)" : " (the scene's own)") + "  title colour: " + GameObject.Find("title").GetComponent<UILabel>().color);
UIGrid pattern = GameObject.Find("pattern").GetComponent<UIGrid>();
// Lists the indexes 0 to 24 of pattern cells whose highlight is active; all of them start
// inactive.
Console.WriteLine("pattern cells lit: " + string.Join(" ", Enumerable.Range(0, 25).Where(cell => pattern.GetChild(cell).FindChild("highlight").gameObject.activeSelf)));

/// <summary>
/// The scenes' objects and fields, as the scene files would hold them; blank art.
/// </summary>
public static class Scenes
{
	public static void register()
	{
		Engine.scenes["SplashScene"] = splashScene;
		Engine.scenes["GameScene"] = gameScene;
	}

	/// <summary>
	/// A click reaches the button's target only while its collider is on.
	/// </summary>
	public static void click(GameObject button)
	{
		// The spinner is looked up by name on each click, so it must exist in the loaded scene.
		if(button.GetComponent<BoxCollider>().enabled)
			GameObject.Find("spinner").GetComponent<Spinner>().onRotate();
	}

	/// <summary>
	/// A component by its object's path, e.g. "profile/coins/count".
	/// </summary>
	public static T find<T>(string path) where T : Component
	{
		// The first name goes through GameObject.Find, the first live object of that name; each
		// later name is a direct child. For example, "profile/exp/label" resolves to
		// Find("profile"), then exp, then label.
		string[] names = path.Split('/');
		return names.Skip(1).Aggregate(GameObject.Find(names[0]).transform, (parent, name) => parent.FindChild(name)).GetComponent<T>();
	}

	static GameObject child(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform);
		return go;
	}

	public static void splashScene()
	{
		// AddComponent runs Awake at once, but Start waits for the first frame, so fields set
		// after AddComponent are ready for Start but not for Awake.
		new GameObject("preferenceManager").AddComponent<PreferenceManager>();
		GameObject sound = new GameObject("soundManager");
		sound.AddComponent<AudioSource>();
		SoundManager soundManager = sound.AddComponent<SoundManager>();
		soundManager.mSFX = new AudioClip[] { new AudioClip { name = "click" } };
		soundManager.mBGClips = new AudioClip[] { new AudioClip { name = "music" } };
		LocalPlayer localPlayer = new GameObject("localPlayer").AddComponent<LocalPlayer>();
		localPlayer.mGuestTextures = new Texture2D[] { new Texture2D { name = "guest-1" }, new Texture2D { name = "guest-2" } };
		new GameObject("splash").AddComponent<SplashScene>();
	}

	public static void gameScene()
	{
		GameObject grid = new GameObject("grid");
		grid.AddComponent<UIGrid>();
		string[] letters = { "b", "i", "n", "g", "o" };
		for(int cell = 0; cell < 25; cell++) {
			GameObject go = child("cell" + cell, grid);
			// Tags follow cell % 5, so every row runs b, i, n, g, o, and cell 7 is tagged i.
			go.tag = letters[cell % 5];
			go.AddComponent<UILabel>();
			go.AddComponent<BingoComponent>();
		}

		GameObject profile = new GameObject("profile");
		child("level", profile).AddComponent<UILabel>();
		child("name", profile).AddComponent<UILabel>();
		child("count", child("coins", profile)).AddComponent<UILabel>();
		child("count", child("tickets", profile)).AddComponent<UILabel>();
		GameObject exp = child("exp", profile);
		child("slider", exp).AddComponent<UISlider>();
		child("label", exp).AddComponent<UILabel>();
		child("profPic", profile).AddComponent<UITexture>();
		child("winChance", profile).AddComponent<UILabel>();
		child("bingo", profile).SetActive(false);

		GameScene game = new GameObject("game").AddComponent<GameScene>();
		game.mGridUI = grid;
		game.mProfileUI = profile;

		GameObject spinScreen = new GameObject("spinScreen");
		Spinner spinner = new GameObject("spinner").AddComponent<Spinner>();
		spinner.mSpinScreen = spinScreen;
		spinner.mWheel = child("wheel", spinScreen);
		spinner.mSpinBtn = child("spinButton", spinScreen);
		spinner.mSpinBtn.AddComponent<BoxCollider>();
		spinner.mChipsLabel = child("chips", spinScreen).AddComponent<UILabel>();

		GameObject pattern = new GameObject("pattern");
		WinPattern winPattern = pattern.AddComponent<WinPattern>();
		// WinPattern and its grid share one object, so the highlight cells built below are the
		// grid's children 0 to 24.
		winPattern.mGrid = pattern.AddComponent<UIGrid>();
		for(int cell = 0; cell < 25; cell++)
			child("highlight", child("cell" + cell, pattern)).SetActive(false);

		GameObject background = new GameObject("background");
		background.AddComponent<UI2DSprite>().sprite2D = new Sprite { name = "background" };
		background.AddComponent<ThemeManager>();
		GameObject title = new GameObject("title");
		title.AddComponent<UILabel>().text = "Bingo";
		title.AddComponent<TextThemeManager>();

		new GameObject("notify").AddComponent<TestNotify>();
	}
}
