using UnityEngine;
using System.Collections;

/// <summary>
/// Starts a round on the game screen: deals the player's card, then draws a ball every
/// mDrawDelay seconds until the player has a bingo.
/// </summary>
public class GameScene : MonoBehaviour {

	public GameObject mGridUI;
	public GameObject mProfileUI;
	public float mDrawDelay = 3.0f;

	private Player mPlayer;
	private bool mIsBingo = false;

	// Use this for initialization
	void Start () {
		mPlayer = new Player(0, PreferenceManager.playerName);
		mPlayer.mLevel = PreferenceManager.playerLevel;
		mPlayer.mXPLevel = PreferenceManager.playerXPLevel;
		mPlayer.setProfileUI(mProfileUI, PreferenceManager.playerXP, PreferenceManager.coins, PreferenceManager.tickets);
		mPlayer.updateXP(PreferenceManager.playerXP);
		StartCoroutine(mPlayer.loadUserProfilePic(PreferenceManager.playerAvatar));

		mPlayer.setBingoGridUI(mGridUI);
		mPlayer.setBingoGrid(Bingo.CreateBingoGrid(1)[0]);

		Player.onBingo += onBingo;
		StartCoroutine(drawNumbers());
	}

	IEnumerator drawNumbers() {
		foreach(BingoNumber number in Bingo.getBingoDrawNumbers()) {
			if(mIsBingo)
				yield break;
			yield return new WaitForSeconds(mDrawDelay);
			number.dump();
			SoundManager.myInstance.playSfx(Constants.getBingoSfx(number.mNumber));
			mPlayer.onNumberDrawn(number);
		}
	}

	void onBingo(Player player) {
		Player.onBingo -= onBingo;
		mIsBingo = true;
	}
}
