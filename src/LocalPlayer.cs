/*
 * Keeps the player's profile, currency and level state in one instance that survives scene loads.
 * Awake keeps the first instance, destroys later copies and subscribes it to
 * Spinner.OnSpinComplete, so spin rewards add into coins and tickets. loadImage downloads a
 * profile texture as a coroutine, then runs the optional callback.
 */
using UnityEngine;
using System.Collections;

public delegate void LoadImageCallback();

public class LocalPlayer : MonoBehaviour
{
	public string mName = string.Empty;
	public string mAvatarUrl = string.Empty;
	public Texture2D mProfileTexture;

	public bool mIsGuest = true;
	public Texture2D[] mGuestTextures;

	public long mCoins = 0;
	public long mTickets = 0;

	public int mLevel = 0;
	public int mXPLevel = 0;

	public bool mIsInitialised = false;
	public string mID;
	public static LocalPlayer myInstance;

	public long mXP = 0;
	public SpinWheelResult mSpinWheelResult;
	void Awake ()
	{
		if(myInstance == null ) {
			myInstance = this;
			DontDestroyOnLoad(gameObject);
			Spinner.OnSpinComplete += setSpinWheelResult;
		} else {
			Destroy (gameObject);
		}
	}

	public IEnumerator loadImage(string url, LoadImageCallback callback) {
		Debug.Log ("url: "+ url);
		WWW www = new WWW(url);
		// Waits until the download finishes before reading the texture.
		yield return www;
		
		mProfileTexture = www.texture;
		if(callback != null) {
			callback();
		}
	}

	public void reset() {
		mProfileTexture = Resources.Load("profile-icon") as Texture2D;
		mName = string.Empty;
		mCoins = 0;
		mTickets = 0;
		mLevel = 0;
		mAvatarUrl = string.Empty;
		mIsInitialised = false;
		mID = string.Empty;
		mIsGuest = false;
		mXP = 0;
		mXPLevel = 0;
	}
	
	public void setSpinWheelResult(SpinWheelResult result) {
		Debug.Log("setSpinWheelResult1: T: "+ mTickets+ " G: "+ mCoins);
		mSpinWheelResult = result;
		// Rewards add to current totals, e.g. 100 coins plus a result of 50 gold gives 150.
		mCoins += result.mGold;
		mTickets += result.mTickets;
		Debug.Log("setSpinWheelResult: T: "+ mTickets+ " G: "+ mCoins);
	}
}
