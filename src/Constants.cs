/*
 * Shared static tables and helpers: letter-to-sprite names, per-level theme colors, rooms, prices
 * and XP values, plus a random code generator, a reachability check and loading of a spoken number
 * clip.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class Constants
{
	/*========== BINGO SPRITE NAME CONSTANTS ==========*/
	public static Dictionary<string, string> BALL_TO_SPRITE_MAP = new Dictionary<string, string>()
	{
		{ "b", "ball-blue"},
		{ "i", "ball-pink"},
		{ "n", "ball-red"},
		{ "g", "ball-green"},
		{ "o", "ball-orange"}
	};
	/*========== BINGO SPRITE NAME CONSTANTS DONE ==========*/

	/*========== BINGO NETWORK CONSTANTS ==========*/
	public static string SERVER_URL = "https://game-server.example/webserver/bingo_server.php";
	/*========== BINGO NETWORK CONSTANTS ==========*/

	/*========== BINGO THEMES CONSTANTS ==========*/
	//Colors
	public static Dictionary<int, Color32> THEME_TO_TEXT_COLOR_MAP = new Dictionary<int, Color32>()
	{
		{ 0, new Color32(143, 27, 58, 255)},
		{ 1, new Color32(143, 27, 58, 255)},
		{ 2, new Color32(143, 27, 58, 255)},
		{ 3, new Color32(143, 27, 58, 255)}
	};

	//Rooms
	public static Dictionary<int, String> LEVEL_TO_PLACE_MAP = new Dictionary<int, string>()
	{
		{0, "Bingo Club"},
		{1, "India"},
		{2, "Paris"},
		{3, "Las Vegas"}
	};

	//Prices
	public static Dictionary<int, int> LEVEL_TO_PRICE_MAP = new Dictionary<int, int>()
	{
		{0, 0},
		{1, 2000},
		{2, 7600},
		{3, 20000}
	};

	//Xp
	public static Dictionary<int, int> LEVEL_TO_XP_MAP = new Dictionary<int, int>()
	{
		{0, 0},
		{1, 300},
		{2, 700},
		{3, 7600}
	};
	/// <summary>
	/// XP value per experience level 0 to 6; getMaxExpForLevel extends it beyond 6.
	/// </summary>
	public static Dictionary<int, long> XP_LEVEL_TO_XP_MAP = new Dictionary<int, long>()
	{
		{0, 0},
		{1, 300},
		{2, 600},
		{3, 1600},
		{4, 2600},
		{5, 5100},
		{6, 7300}
	};

	public static Dictionary<int, int> THEME_TO_XPLEVEL_MAP = new Dictionary<int, int>()
	{
		{0, 0},
		{1, 2},
		{2, 3},
		{3, 6}
	};
	/*========== BINGO THEMES CONSTANTS ==========*/

	//Misc
	public static string RandomString(int length)
	{
		// Each character is picked independently from these 36, so a length of 0 gives an empty
		// string.
		const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
		System.Random random = new System.Random();
		
		return new string(Enumerable.Repeat(chars, length).Select(s => s[random.Next(s.Length)]).ToArray());
	}

	public static int getPriceForLevel(int level) {
		int price = 0;

		// Levels missing from the table cost 0, the same as level 0.
		if(LEVEL_TO_PRICE_MAP.ContainsKey(level) ) {
			price = Constants.LEVEL_TO_PRICE_MAP[level];
		}
		return price;
	}

	public static long getMaxExpForLevel(int level) {
		long value = 0;
		
		// Past level 6 the value grows by 2500 per level, e.g. level 8 gives 7300 + 2 * 2500 =
		// 12300; any other missing key, negative ones included, goes through the same formula.
		if(XP_LEVEL_TO_XP_MAP.ContainsKey(level) ) {
			value = Constants.XP_LEVEL_TO_XP_MAP[level];
		} else {
			int diff = level - 6; //6 is the last level in the dictionary
			long tempValue = XP_LEVEL_TO_XP_MAP[6];
			value = tempValue + (2500 * diff);
		}
		return value;
	}

	#region NetWork
	public static bool isNetworkReachable() {
		NetworkReachability reachability = Application.internetReachability;
		
		// Any reachability other than NotReachable, by carrier or by local network, counts as
		// reachable.
		if(reachability == NetworkReachability.NotReachable) {
			return false;
		} else {
			return true;
		}
	}
	#endregion NetWork

	public static AudioClip getBingoSfx(int number) {
		string audioPath = number.ToString();
		// Clips are named by the number alone under this Resources folder; the as-cast yields null
		// if nothing loadable is found.
		AudioClip sfx = Resources.Load("sfx/Bingo_numbers/"+ audioPath) as AudioClip;
		return sfx;
	}
}
