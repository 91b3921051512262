/*
 * Holds one bingo participant's profile figures and drives their NGUI profile panel and 5x5 card.
 * setProfileUI must run before the other UI methods, which all read mProfileUI. setBingoGridUI
 * must collect the card's labels before setBingoGrid fills them from a BingoGrid's numbers. Each
 * drawn number then goes through onNumberDrawn, which marks a matching cell, asks Pattern to check
 * the card and shows the win chance. On a bingo it raises the static onBingo event once and
 * switches the panel to its bingo state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class Player
{
	public int mID;
	public string mName;

	public int mLevel;
	public int mXPLevel;
	public long mCoins;
	public long mTickets;
	public long mXP;

	public long mPrvsXP;
	public long mPrvsTickets;
	public long mPrvsCoins;

	/// <summary>
	/// Both events start with an empty delegate, so raising them with no subscribers does not
	/// throw.
	/// </summary>
	public static event Action<Player> onBingo = delegate{};
	public static event Action<Player> onUpdateWinProbability = delegate{};

	private bool mIsWin = false;

	private BingoGrid mBingoGrid;
	private UIGrid mGridUI;
	private GameObject mProfileUI;
	/// <summary>
	/// Filled in GetChild order by setBingoGridUI; setGridNumbers writes cell cnt into element cnt,
	/// so this order fixes where each number lands.
	/// </summary>
	private List<UILabel> mGridElements = new List<UILabel>();

	public Player(int id, string name)
	{
		mID = id;
		mName = name;
	}

	public void setProfileUI(GameObject ui, long xp, long coins, long tickets)
	{
		mProfileUI = ui;

		updateProfileUI(xp, coins, tickets);
	}

	/// <summary>
	/// Maps rawValue linearly onto 0..1 across min..max; for example, 50 in 0..200 gives 0.25.
	/// </summary>
	float normalize(float rawValue, float min, float max)
	{
		float normalize = (rawValue - min) / (max - min);
		return normalize;
	}

	void updateProfileUI(long xp, long coins,long tickets)
	{
		Transform child = null;



		// The player with ID 0 shows the bare level number, while every other player gets the "LVL
		// " prefix.
		if (mID == 0)
		{
			child = mProfileUI.transform.FindChild ("level");
			if(child != null)
			{
				child.GetComponent<UILabel>().text = mLevel.ToString();
			}
		}
		else
		{
			mProfileUI.transform.FindChild ("level").GetComponent<UILabel> ().text = "LVL " + mLevel.ToString();
		}
		

		child = mProfileUI.transform.FindChild ("name");
		if(child != null)
		{
			child.GetComponent<UILabel>().text = mName;
		}

		child = mProfileUI.transform.FindChild ("coins");
		if(child != null)
		{
			child.transform.FindChild ("count").GetComponent<UILabel>().text = coins.ToString();
		}

		child = mProfileUI.transform.FindChild ("tickets");
		if(child != null)
		{
			child.transform.FindChild ("count").GetComponent<UILabel>().text = tickets.ToString();
		}
	}

	public void updateXP(long xp = 0)
	{
		GameObject xpObj = mProfileUI.transform.FindChild ("exp").gameObject;
		GameObject slider = xpObj.transform.FindChild ("slider").gameObject;
		// The slider's full width is the XP cap of the next level; for example, xp 300 against a
		// reqXP of 1200 sets the slider to 0.25.
		long reqXP = Constants.getMaxExpForLevel (mXPLevel + 1);
		Debug.Log ("xp: " + xp + " reqXp: " + reqXP);
		float currentXp = normalize (xp, 0, reqXP);
		slider.GetComponent<UISlider> ().value = currentXp;

		GameObject xpLevel = xpObj.transform.FindChild ("label").gameObject;
		UILabel label = xpLevel.GetComponent<UILabel> ();
		label.text = mXPLevel.ToString ();
	}

	/// <summary>
	/// An iterator, so nothing runs until a caller starts it as a coroutine; it waits for the
	/// download before assigning the texture.
	/// </summary>
	public IEnumerator loadUserProfilePic(string url)
	{
		Debug.Log ("url: "+ url);
		if (!String.IsNullOrEmpty (url)) {
			WWW www = new WWW (url);
			yield return www;
			mProfileUI.transform.FindChild ("profPic").GetComponent<UITexture> ().mainTexture = www.texture;
		} else {
			GameObject go = GameObject.Find ("localPlayer");
			if(go != null)
			{
				LocalPlayer player = go.GetComponent<LocalPlayer>();
				// The int overload of Random.Range excludes its upper bound, so the index stays
				// within 0..Length-1.
				Texture2D txt = player.mGuestTextures[UnityEngine.Random.Range(0, player.mGuestTextures.Length)];
				mProfileUI.transform.FindChild ("profPic").GetComponent<UITexture> ().mainTexture = txt;
			}
		}
	}

	public void updateProfilePic(Texture2D image)
	{
		if (image != null) {
			mProfileUI.transform.FindChild ("profPic").GetComponent<UITexture> ().mainTexture = image;
		}
	}

	public void setBingoGrid(BingoGrid grid)
	{
		mBingoGrid = grid;
		setGridNumbers ();
	}

	public UIGrid getBingoGrid()
	{
		return mGridUI;
	}

	void updateWinChance(int winChance)
	{
		mProfileUI.transform.FindChild ("winChance").GetComponent<UILabel> ().text = winChance.ToString () + "%";
	}

	void onWin()
	{
		mProfileUI.transform.FindChild ("winChance").gameObject.SetActive (false);
		mProfileUI.transform.FindChild ("level").gameObject.SetActive (false);
		mProfileUI.transform.FindChild ("bingo").gameObject.SetActive (true);
	}

	public void setBingoGridUI(GameObject gridUI)
	{
		mGridUI = gridUI.GetComponent<UIGrid>();

		int childCount = mGridUI.GetChildList().Count;
		for(int cnt = 0; cnt < childCount; cnt++)
		{
			mGridElements.Add(mGridUI.GetChild(cnt).GetComponent<UILabel>());
		}
	}


	public void onNumberDrawn(BingoNumber number)
	{
		if (!mIsWin) {
			Bingo bingoCheck = null;
			// Narrows the card to cells whose tag equals the drawn letter, then looks for the one
			// whose text is the drawn number.
			List <UILabel> elements = new List <UILabel>(mGridElements.FindAll (delegate(UILabel obj) {
				return obj.gameObject.tag.CompareTo (number.mBingoLetter) == 0;
			}));

			int index = elements.FindIndex (delegate(UILabel obj) {
				// int.Parse needs every label in the column to hold integer text, which
				// setGridNumbers provides.
				return (int.Parse (obj.text) == number.mNumber);
			});

			if (index != -1) {
				BingoComponent comp = elements [index].gameObject.GetComponent<BingoComponent> ();
				comp.mBingoNumber.mIsSelected = true;
				elements [index].color = Color.blue;

				//Pattern
				Pattern pattern = new Pattern();
				bingoCheck = pattern.CheckForBingo (mGridUI);
			}

			// bingoCheck stays null when the number is not on this card, so the win chance only
			// refreshes on a hit.
			if (bingoCheck != null) {
				int winChance = bingoCheck.getWinningProbability ();
				updateWinChance (winChance);

				if (bingoCheck.isBingo ()) {
					onBingo (this);
					// Setting mIsWin makes the guard at the top ignore every later draw, so
					// onBingo fires at most once per player.
					mIsWin = true;
					onWin ();
				}
			}
		}
	}

	/// <summary>
	/// Cycles the letters b, i, n, g, o over the 25 cells, so cell 0 gets b, cell 4 gets o and cell
	/// 5 wraps back to b. Each cell takes the first remaining number for its letter.
	/// </summary>
	void setGridNumbers()
	{
		List<string> bingoLetters = new List<string>(){"b", "i", "n", "g", "o"};
		int letterIndex = 0;
		for(int cnt = 0; cnt < 25; cnt++)
		{
			string letter = bingoLetters[letterIndex];
			BingoNumber bingoNumber = mBingoGrid.mNumbers.Find(delegate(BingoNumber obj) {
				return (obj.mBingoLetter.CompareTo(letter) == 0);
			});

			GameObject child = mGridElements[cnt].gameObject;
			UILabel label = child.GetComponent<UILabel>();
			label.text = bingoNumber.mNumber.ToString();
			child.gameObject.GetComponent<BingoComponent>().mBingoNumber = bingoNumber;

			letterIndex++;

			// Removing the used number consumes mBingoGrid.mNumbers, so the next cell with that
			// letter gets a different number. The grid must hold at least five numbers per letter.
			mBingoGrid.mNumbers.Remove(bingoNumber);
			if(letterIndex > 4)
			{
				letterIndex = 0;
			}
		}
	}
}
