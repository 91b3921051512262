/*
 * One card or draw number with its letter and id, a selection flag that Pattern reads, and an
 * optional UI object.
 */
using UnityEngine;

public class BingoNumber
{
	public string mBingoLetter;
	public int mNumber;
	public int mID;
	public bool mIsSelected = false;
	public GameObject mUI = null;

	public BingoNumber (int num, string letter, int id)
	{
		mNumber = num;
		mBingoLetter = letter;
		mID = id;
	}

	public void dump() {
		Debug.Log(mBingoLetter + mNumber);
	}
}
